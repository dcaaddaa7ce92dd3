/*
 * Adds a plugin menu entry whose click opens Form1 as a non-modal window owned by the
 * application's top window.
 */
using CamBam.CAM;
using CamBam.UI;
using System;
using System.Windows.Forms;

namespace Break_Edges
{
  public class Demo
  {
    public Demo()
    {
    }

    public static void InitPlugin(CamBamUI ui)
    {
      ToolStripMenuItem li = new ToolStripMenuItem();
      li.Text = @"Break_Edges\Fillet";
      li.Click += new System.EventHandler(plugin_clicked);
      ui.Menus.mnuPlugins.DropDownItems.Add(li);
    }

    public static void plugin_clicked(object sender, EventArgs e)
    {
      Form1 f = new Form1();
      f.Owner = CamBam.ThisApplication.TopWindow;
      // Show is non-modal, so this handler returns while the form stays open.
      f.Show();

    }
  }
}

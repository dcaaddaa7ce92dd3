using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Break_Edges;
using CamBam;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Break_Edges.Tests
{
	// One stand-in host for all tests; each test opens a new drawing.
	static class Host
	{
		public static readonly List<string> Messages = new List<string>();
		static readonly Timer closer = new Timer { Interval = 20 };
		public static readonly CamBamUI UI = Start();

		static CamBamUI Start()
		{
			CamBamUI ui = new CamBamUI();
			Demo.InitPlugin(ui);
			// Closes each message box the program opens, and records its text.
			closer.Tick += (sender, e) => {
				foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList()) {
					Messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
					box.Close();
				}
			};
			closer.Start();
			return ui;
		}

		public static CADFile File
		{
			get { return UI.ActiveView.CADFile; }
		}

		// A new drawing in the given units, with a selected square at each Z, and the dialog opened from the Plugins menu.
		public static Form1 Open(DrawingUnits units, params double[] shapeZ)
		{
			UI.ActiveView = new CADView();
			UI.ActiveView.Grid.DrawingUnits = units;
			Messages.Clear();
			foreach (double z in shapeZ) {
				Polyline square = new Polyline { Closed = true };
				foreach (double[] xy in new[] { new double[] { 0, 0 }, new double[] { 10, 0 }, new double[] { 10, 10 }, new double[] { 0, 10 } }) {
					square.Points.Add(new Point3F { X = xy[0], Y = xy[1], Z = z });
				}
				File.Shapes.Add(square);
				UI.ActiveView.Selection.Add(square);
			}
			UI.Menus.mnuPlugins.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == @"Break_Edges\Fillet").PerformClick();
			return ThisApplication.TopWindow.OwnedForms.OfType<Form1>().Last();
		}

		public static T Find<T>(Form1 form, string name) where T : Control
		{
			return (T)form.Controls[name];
		}

		public static void Pick(Form1 form, string comboBox, string item)
		{
			Find<ComboBox>(form, comboBox).SelectedItem = item;
		}
	}
}

// Stand-in of the host program's user interface API, written for this plug-in: not the host's code.
// A plain main window with a Plugins menu, the active view holding a drawing (another drawing is
// opened by setting a new view active), and a list of the machining operations inserted.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CamBam.CAD;
using CamBam.CAM;

namespace CamBam
{
	public static class ThisApplication
	{
		public static Form TopWindow { get; internal set; }
	}
}

namespace CamBam.UI
{
	public enum DrawingUnits { Millimeters, Centimeters, Meters, Inches, Thousandths }

	public class ViewGrid
	{
		public DrawingUnits DrawingUnits { get; set; }
	}

	public interface ICADView
	{
		CADFile CADFile { get; }
		ViewGrid Grid { get; }
		List<Polyline> Selection { get; }
	}

	public class CADView : ICADView
	{
		public CADFile CADFile { get; } = new CADFile();
		public ViewGrid Grid { get; } = new ViewGrid();
		public List<Polyline> Selection { get; } = new List<Polyline>();
	}

	public class MainMenus
	{
		public ToolStripMenuItem mnuPlugins = new ToolStripMenuItem("Plugins");
	}

	public class CADFileTree
	{
		public List<CAMPart> SelectedParts { get; } = new List<CAMPart>();
	}

	public class CamBamUI
	{
		public static CamBamUI MainUI { get; private set; }
		public MainMenus Menus { get; } = new MainMenus();
		public CADFileTree CADFileTree { get; } = new CADFileTree();
		public ICADView ActiveView { get; set; } = new CADView();
		readonly ListBox operations = new ListBox { Dock = DockStyle.Fill };

		public CamBamUI()
		{
			Form window = new Form { Text = "Host (stand-in)", Width = 900, Height = 300 };
			MenuStrip menu = new MenuStrip();
			menu.Items.Add(Menus.mnuPlugins);
			window.Controls.Add(operations);
			window.Controls.Add(menu);
			window.MainMenuStrip = menu;
			ThisApplication.TopWindow = window;
			MainUI = this;
		}

		public void InsertMOP(MachineOp op)
		{
			CAMPart part = ActiveView.CADFile.ActivePart;
			part.MachineOps.Add(op);
			string line = string.Format(CultureInfo.InvariantCulture, "Part \"{0}\" (style {1}/{2}): {3}",
				part.Name, part.StyleLibrary, part.Style, op);
			operations.Items.Add(line);
			Console.WriteLine(line);
		}
	}
}

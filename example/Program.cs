using System;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Break_Edges;
using CamBam;
using CamBam.CAD;
using CamBam.Geom;
using CamBam.UI;

namespace Break_Edges.Example
{
	// Does the host program's part: starts the stand-in host, draws and selects rectangles, loads the plug-in.
	// Arguments: [drawing units] x,y,width,height,z ...
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			CamBamUI ui = new CamBamUI();
			// A first argument that names no DrawingUnits member, such as a rectangle, is kept and
			// read as a rectangle.
			if (args.Length > 0 && Enum.IsDefined(typeof(DrawingUnits), args[0])) {
				ui.ActiveView.Grid.DrawingUnits = (DrawingUnits)Enum.Parse(typeof(DrawingUnits), args[0]);
				args = args.Skip(1).ToArray();
			}
			foreach (string arg in args) {
				double[] r = arg.Split(',').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();
				Polyline rectangle = new Polyline { Closed = true };
				// From 0,0,10,5,0 the corners are (0,0), (10,0), (10,5), (0,5), all at Z 0.
				foreach (double[] xy in new[] { new[] { r[0], r[1] }, new[] { r[0] + r[2], r[1] }, new[] { r[0] + r[2], r[1] + r[3] }, new[] { r[0], r[1] + r[3] } }) {
					rectangle.Points.Add(new Point3F { X = xy[0], Y = xy[1], Z = r[4] });
				}
				ui.ActiveView.CADFile.Shapes.Add(rectangle);
				ui.ActiveView.Selection.Add(rectangle);
			}
			Demo.InitPlugin(ui);
			Application.Run(ThisApplication.TopWindow);
		}
	}
}

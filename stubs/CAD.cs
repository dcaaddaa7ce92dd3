// Stand-in of the host program's drawing API, written for this plug-in: not the host's code.
// A drawing holds parts and polylines; a shape list gathers the selected polylines.
using System.Collections.Generic;
using System.Linq;
using CamBam.CAM;
using CamBam.Geom;
using CamBam.UI;

namespace CamBam.Geom
{
	public struct Point3F
	{
		public double X, Y, Z;
	}
}

namespace CamBam.CAD
{
	public class Polyline
	{
		public List<Point3F> Points { get; } = new List<Point3F>();
		public bool Closed { get; set; }
	}

	public class ShapeList : List<Polyline>
	{
		public void AddSelectedEntities(ICADView view)
		{
			AddRange(view.Selection);
		}

		public Polyline[] ToEntities()
		{
			return ToArray();
		}

		public void GetExtrema(ref Point3F min, ref Point3F max)
		{
			List<Point3F> points = this.SelectMany(shape => shape.Points).ToList();
			min = new Point3F { X = points.Min(p => p.X), Y = points.Min(p => p.Y), Z = points.Min(p => p.Z) };
			max = new Point3F { X = points.Max(p => p.X), Y = points.Max(p => p.Y), Z = points.Max(p => p.Z) };
		}
	}

	public class CADFile
	{
		public CAMParts Parts { get; } = new CAMParts();
		public CAMPart ActivePart { get; set; }
		public List<Polyline> Shapes { get; } = new List<Polyline>();

		public CAMPart CreatePart(string name)
		{
			CAMPart part = new CAMPart { Name = name };
			Parts.Add(part);
			return part;
		}
	}
}

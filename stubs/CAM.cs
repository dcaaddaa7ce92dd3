// Stand-in of the host program's machining API, written for this plug-in: not the host's code.
// Parts hold machining operations; a profile operation keeps its shapes and its settings.
using System;
using System.Collections.Generic;
using System.Globalization;
using CamBam.CAD;
using CamBam.Values;

namespace CamBam.Values
{
	public struct CBValue<T>
	{
		public T Value { get; set; }

		// An enum value may also be given by its number.
		public void SetValue(object value)
		{
			Value = typeof(T).IsEnum ? (T)Enum.ToObject(typeof(T), value)
				: (T)Convert.ChangeType(value, typeof(T), CultureInfo.InvariantCulture);
		}
	}
}

namespace CamBam.CAM
{
	public enum ToolProfiles { EndMill = 1, Vee = 2, BullNose = 3, Engrave = 4, BallNose, Drill, Generic }

	public enum InsideOutsideOptions { Inside, Outside }

	public class MachineOp
	{
		public string Name { get; set; }
	}

	public class MachineOps : List<MachineOp> { }

	public class CAMPart
	{
		public string Name { get; set; }
		public string StyleLibrary { get; set; }
		public string Style { get; set; }
		public MachineOps MachineOps { get; } = new MachineOps();
	}

	public class CAMParts : List<CAMPart> { }

	public class MOPProfile : MachineOp
	{
		public MOPProfile(CADFile file, List<Polyline> shapes)
		{
			Shapes.AddRange(shapes);
		}

		public ShapeList Shapes { get; } = new ShapeList();
		public string Style { get; set; }
		public CBValue<int> ToolNumber { get; set; }
		public CBValue<double> ToolDiameter { get; set; }
		public CBValue<ToolProfiles> ToolProfile { get; set; }
		public CBValue<double> StockSurface { get; set; }
		public CBValue<double> TargetDepth { get; set; }
		public CBValue<double> RoughingClearance { get; set; }
		public CBValue<InsideOutsideOptions> InsideOutside { get; set; } =
			new CBValue<InsideOutsideOptions> { Value = InsideOutsideOptions.Outside };

		public override string ToString()
		{
			return string.Format(CultureInfo.InvariantCulture,
				"profile \"{0}\" style \"{1}\", tool {2} diameter {3:0.0000} {4}, stock surface {5:0.0000}, " +
				"target depth {6:0.0000}, roughing clearance {7:0.0000}, {8}, {9} shapes",
				Name, Style, ToolNumber.Value, ToolDiameter.Value, ToolProfile.Value, StockSurface.Value,
				TargetDepth.Value, RoughingClearance.Value, InsideOutside.Value, Shapes.Count);
		}
	}
}

// Stand-in of the host program's style and tool libraries, settings and translation, written for this
// plug-in: not the host's code. It comes with two style libraries and two tool libraries of its own.
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using CamBam.CAM;
using CamBam.Library;

namespace CamBam.Library
{
	public interface INamed
	{
		string Name { get; }
	}

	public class NamedList<T> : List<T> where T : INamed
	{
		public T Find(string name)
		{
			return Find(item => item.Name == name);
		}
	}

	public class CAMStyle : INamed
	{
		public static CAMStyle Active { get; private set; }
		public string Name { get; set; }
		public string Library { get; set; }
		public string FullName
		{
			get { return Library + "\\" + (Name == "" ? "<Default>" : Name); }
		}

		public CAMStyle GetCAMStyle()
		{
			return this;
		}

		public void SetActive()
		{
			Active = this;
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class CAMStyleLibrary : NamedList<CAMStyle>, INamed
	{
		public static CAMStyleLibrary Active { get; private set; }
		public string Name { get; set; }

		public void SetActive()
		{
			Active = this;
		}
	}

	public class ToolDefinition
	{
		public string DisplayName { get; set; }
		public double Diameter { get; set; }
		public int Index { get; set; }
		public ToolProfiles ToolProfile { get; set; }
		public double VeeAngle { get; set; }
	}

	public class ToolLibrary : List<ToolDefinition>, INamed
	{
		public static ToolLibrary Active { get; private set; }
		public string Name { get; set; }

		public void SetActive()
		{
			Active = this;
		}
	}
}

namespace CamBam
{
	public class CamBamConfig
	{
		public static CamBamConfig Defaults { get; } = new CamBamConfig();
		public NamedList<CAMStyleLibrary> CAMStyleFolder { get; } =
			new NamedList<CAMStyleLibrary> { Styles("Standard-mm"), Styles("Standard-in") };
		public NamedList<ToolLibrary> ToolLibraries { get; } =
			new NamedList<ToolLibrary> { Tools("Default-mm", "mm", 6, 12), Tools("Default-in", "in", 0.25, 0.5) };
		public string Language { get; set; } = "en";

		static CAMStyleLibrary Styles(string name)
		{
			CAMStyleLibrary library = new CAMStyleLibrary { Name = name };
			library.Add(new CAMStyle { Library = name, Name = "" });
			library.Add(new CAMStyle { Library = name, Name = "Finish" });
			return library;
		}

		// One end mill and three V-cutters, sizes in the library's unit.
		static ToolLibrary Tools(string name, string unit, double endMill, double vCutter)
		{
			ToolLibrary library = new ToolLibrary { Name = name };
			library.Add(new ToolDefinition { Index = 1, ToolProfile = ToolProfiles.EndMill, Diameter = endMill,
				DisplayName = endMill.ToString(CultureInfo.InvariantCulture) + unit + " End Mill" });
			foreach (double angle in new double[] { 90, 60, 120 }) {
				library.Add(new ToolDefinition { Index = library.Count + 1, ToolProfile = ToolProfiles.Vee,
					Diameter = vCutter, VeeAngle = angle,
					DisplayName = vCutter.ToString(CultureInfo.InvariantCulture) + unit + " V-Cutter " + angle + "°" });
			}
			return library;
		}
	}
}

namespace CamBam.Util
{
	// The host's translation tables are not part of the stand-in: everything stays as it is.
	public static class TextTranslation
	{
		public static string Translate(string text)
		{
			return text;
		}

		public static void Translate(Control control)
		{
		}

		public static void Translate(Control.ControlCollection controls, string language)
		{
		}
	}
}

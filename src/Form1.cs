/*
 * Turns the objects selected in the active CamBam view into a profile machining operation that
 * chamfers edges with a V-cutter. The constructor picks the millimetre or inch default tool and
 * style libraries from the drawing units and fills the combo boxes. The selection handlers store
 * the chosen library, style and tool names and check the tool. The create button reloads the
 * libraries from those stored names, checks the inputs and the shared Z height of the selection,
 * derives the cutter diameter, depth and offset from the vee angle, and passes them to
 * Class_Add_New_Profile_Mop.createMOP. The static view and file fields are shared with the static
 * Z check.
 */
using System.Windows.Forms;
using System;
using System.Collections.Generic;
using CamBam.UI;
using CamBam.CAD;
using CamBam.Library;
using CamBam.Geom;
using CamBam.CAM;

using System.Security.Permissions;
using CamBam.Util;
using CamBam;
namespace Break_Edges
{
	public partial class Form1 : System.Windows.Forms.Form
	{

		
		
		
		public CADFile _cadfile;
		
		#region variables
		public CADFile cadfile
		{
			get { return _cadfile; }
			set { _cadfile = value; }
		}
		
		public ShapeList MyShapeList = new ShapeList();

		
		public Polyline My_polyline = new Polyline();
		
		private Polyline p;
		public string Endmill_type = "Endmill";
		public string Selected_Style_Library
		{
			get;
			set;
		}

		public string Selected_Style
		{
			get;
			set;
		}

		public string Selected_Tool;
		public string Selected_Tool_Library;
		public bool Create_Profile_Mop;
		public int indexoftool;
		private double V_Cutter_Radius {
			get;
			set;
		}
		public double V_Cutter_Angle {
			get;
			set;
		}
		private double V_Cutter_Chamfer_Width {
			get;
			set;
		}
		private double New_V_Cutter_Chamfer_Width {
			get;
			set;
		}
		private double V_Cutter_Cutting_Depth {
			get;
			set;
		}
		private double New_V_Cutter_Cutting_Depth {
			get;
			set;
		}
		private double V_Cutter_Offset {
			get;
			set;
		}
		private double V_Cutter_Diameter {
			get;
			set;
		}
		private double New_V_Cutter_Diameter {
			get;
			set;
		}
		private double Org_V_Cutter_Cutting_Depth {
			get;
			set;
		}
		private double Org_V_Cutter_Chamfer_Width {
			get;
			set;
		}
		int V_tool_number {
			get;
			set;
		}
		private int tooltype {
			get;
			set;
		}
		public string message = "";
		public ToolLibrary ToolLibrary = new ToolLibrary();
		public CAMStyleLibrary stylelibrary = new
		CAMStyleLibrary();
		public CAMStyle style = new CAMStyle();
		public string toolname = "";
		bool Select_Style_Library {
			get;
			set;
		}
		bool Select_A_Style {
			get;
			set;
		}
		List<CamBam.Geom.Point3F> My_list = new List<CamBam.Geom.Point3F>();
		public List<object> selectedobjects = new List<object>();
		bool Cutting_Position_on_Blade {
			get;
			set;
		}
		double Cutting_Position_on_Blade_value {
			get;
			set;
		}
		/// <summary>
		/// These static fields are first read when the class is first used. The constructor reads
		/// both again from the view that is active when the dialog opens.
		/// </summary>
		public static ICADView view = CamBamUI.MainUI.ActiveView;
		public static CADFile file = view.CADFile;
		CamBam.Geom.Point3F min;
		CamBam.Geom.Point3F max;
		double stock_surface {
			get;
			set;
		}
		bool imperial {
			get;
			set;
		}
		public string Drawing_units
		{
			get;
			set;
		}
		bool Reload_Libs;
		#endregion
		
		/// <summary>
		/// Only the unit names Millimeters, Centimeters and Meters select the metric libraries.
		/// Every other unit takes the inch branch, which also preloads both distance boxes with
		/// 0.03937. The starting style is the one the chosen style library returns for an empty
		/// name, the same lookup Set_Style_To_Default uses.
		/// </summary>
		public Form1()
		{
			InitializeComponent();
			Load += new EventHandler(Form1_Load);
			Select_Tool_comboBox.Sorted = true;
			Drawing_units = CamBamUI.MainUI.ActiveView.Grid.DrawingUnits.ToString();
			if (Drawing_units == "Millimeters" || Drawing_units == "Centimeters" ||
			Drawing_units == "Meters") {
				stylelibrary = CamBamConfig.Defaults.CAMStyleFolder.Find("Standard-mm");
				ToolLibrary = CamBamConfig.Defaults.ToolLibraries.Find("Default-mm");
				stylelibrary.SetActive();
				imperial = false;
			}
			else {
				ToolLibrary = CamBamConfig.Defaults.ToolLibraries.Find("Default-in");
				stylelibrary = CamBamConfig.Defaults.CAMStyleFolder.Find("Standard-in");
				stylelibrary.SetActive();
				Cutting_Edge_Distance_From_Tip_textBox.Text = "0.03937";
				Desired_Cut_width_textBox.Text = "0.03937";
				imperial = true;
			}
			foreach (CAMStyleLibrary lib in CamBamConfig.Defaults.CAMStyleFolder) {
				Select_Style_Library_comboBox.Items.Add(lib.Name);
			}
			foreach (ToolLibrary lib in CamBamConfig.Defaults.ToolLibraries) {
				Select_Tool_Library_comboBox.Items.Add(lib.Name);
			}
			// The tool list starts from the unit-based default tool library, but
			// Selected_Tool_Library stays null, so Create_Mop_Click still asks for a tool library
			// to be picked.
			foreach (ToolDefinition tool in ToolLibrary) {
				Select_Tool_comboBox.Items.Add(tool.DisplayName);
			}
			style = stylelibrary.Find("");
			style.GetCAMStyle();
			style.SetActive();
			view = CamBamUI.MainUI.ActiveView;
			file = CamBamUI.MainUI.ActiveView.CADFile;

			TextTranslation.Translate(this);
			Select_Style_Library_comboBox.Text = TextTranslation.Translate(Select_Style_Library_comboBox.Text);
			TextTranslation.Translate(Select_Style_Library_comboBox.Controls, CamBamConfig.Defaults.Language);
			Select_Style_comboBox1.Text = TextTranslation.Translate(Select_Style_comboBox1.Text);
			TextTranslation.Translate(Select_Style_comboBox1.Controls, CamBamConfig.Defaults.Language);
			Select_Tool_Library_comboBox.Text = TextTranslation.Translate(Select_Tool_Library_comboBox.Text);
			TextTranslation.Translate(Select_Tool_Library_comboBox.Controls, CamBamConfig.Defaults.Language);
			Select_Tool_comboBox.Text = TextTranslation.Translate(Select_Tool_comboBox.Text);
			TextTranslation.Translate(Select_Tool_comboBox.Controls, CamBamConfig.Defaults.Language);

		}

		void Form1_Load(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Rebuilds the style list for the chosen library, leaving out styles with an empty name.
		/// It clears any earlier style choice and applies the library's default style, so picking a
		/// new library always starts from its default.
		/// </summary>
		void Select_Style_Library_comboBox_SelectedIndexChanged(object sender,
		EventArgs e)
		{
			Selected_Style_Library = Select_Style_Library_comboBox.SelectedItem.ToString();
			if (Selected_Style_Library == "") {
				Selected_Style_Library = null;
			}
			Select_Style_comboBox1.Items.Clear();
			Selected_Style = null;
			Select_Style_comboBox1.Text = "Using Default Style for " +
			Selected_Style_Library.ToString();
			stylelibrary = CamBamConfig.Defaults.CAMStyleFolder.Find(Selected_Style_Library);
			foreach (CAMStyle ss in stylelibrary) {
				if (ss.Name != "") {
					Select_Style_comboBox1.Items.Add(ss.Name);
				}
			}
			Select_Style_Library = true;
			Select_Style_comboBox1.Enabled = true;
			Set_Style_To_Default();
		}

		/// <summary>
		/// The name kept in Selected_Style is what Reload_Libraries looks up again before each
		/// operation is created. The lookup here loads the style right away.
		/// </summary>
		void Select_Style_comboBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			Selected_Style = Select_Style_comboBox1.SelectedItem.ToString();
			if (Selected_Style == "") {
				Selected_Style = null;
			}
			if (Selected_Style != "") {
				style = stylelibrary.Find(Selected_Style);
				style.GetCAMStyle();
			}
		}

		/// <summary>
		/// Switches and activates the tool library and refills the tool list. The earlier tool
		/// choice is dropped, so a tool must be picked again before Create_Mop_Click will go on.
		/// </summary>
		void Select_Tool_Library_comboBox_SelectedIndexChanged(object sender,
		EventArgs e)
		{
			Selected_Tool_Library =
			Select_Tool_Library_comboBox.SelectedItem.ToString();
			if (Selected_Tool_Library == "") {
				Selected_Tool_Library = null;
			}
			ToolLibrary =
			CamBamConfig.Defaults.ToolLibraries.Find(Selected_Tool_Library);
			ToolLibrary.SetActive();
			Select_Tool_comboBox.Items.Clear();
			Selected_Tool = null;
			foreach (ToolDefinition tool in ToolLibrary) {
				Select_Tool_comboBox.Items.Add(tool.DisplayName);
			}
			Select_Tool_comboBox.Text = "Select a Tool From The Tool Library";
		}

		/// <summary>
		/// Matches the chosen display name against every tool in the current library, recording
		/// diameter, index and a profile code in tooltype. The loop does not stop at the first
		/// match, so a later tool with the same display name overwrites these values.
		/// </summary>
		void Select_Tool_comboBox_SelectedIndexChanged(object sender, EventArgs
		e)
		{
			Selected_Tool = Select_Tool_comboBox.SelectedItem.ToString();
			if (Selected_Tool == "") {
				Selected_Tool = null;
			}
			indexoftool = Select_Tool_comboBox.SelectedIndex;
			toolname = Select_Tool_comboBox.SelectedItem.ToString();
			foreach (ToolDefinition tool in ToolLibrary) {
				if (tool.DisplayName == toolname) {
					V_Cutter_Diameter = tool.Diameter;
					V_tool_number = tool.Index;
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.EndMill) {
						tooltype = (int) ToolScale.END_MILL;
					}
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.BallNose) {
						tooltype = (int) ToolScale.BALLNOSE_MILL;
					}
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.BullNose) {
						tooltype = (int) ToolScale.BULLNOSE_MILL;
					}
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.Drill)
					{
						tooltype = 6;
					}
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.Engrave)
					{
						tooltype = (int) ToolScale.ROUTER_MILL;
					}
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.Vee) {
						tooltype = (int) ToolScale.V_MILL;
					}
					if (tool.ToolProfile == CamBam.CAM.ToolProfiles.Generic) {
						tooltype = 7;
					}
					// Only a tool whose profile is Vee (tooltype 4) is accepted. For any other
					// profile the handler clears the selected tool and returns.
					if (tooltype != (int) ToolScale.V_MILL) {
						MessageBox.Show(
						TextTranslation.Translate("The tool selected is not specified as a V-cutter in the tool library:"));
						Selected_Tool = null;
						return;
					}
					// The angle is stored before it is checked. A zero angle or one above 90
					// degrees clears Selected_Tool, which Create_Mop_Click then reports as no tool
					// selected.
					V_Cutter_Angle = tool.VeeAngle;
					if (V_Cutter_Angle == 0 || V_Cutter_Angle > 90) {
						MessageBox.Show(
						TextTranslation.Translate(
						"V Cutter Angle Error Check that you have entered a " +
						" positive Number Greater than Zero and less than or equal " +
						"to 90 in your tool definition:"));
						Selected_Tool = null;
						return;
					}
				}
			}
		}
		#region create_mop
		/// <summary>
		/// Reloads the libraries first, so the style and tool library follow the stored choices.
		/// Then it checks the selection and inputs before any geometry is derived. Each failed
		/// check shows a message and returns without creating an operation.
		/// </summary>
		public void Create_Mop_Click(object sender, EventArgs e)
		{
			Reload_Libraries();
			if (Select_Style_Library && style == null) {
				MessageBox.Show(TextTranslation.Translate("Please select a Style library:"));
				return;
			}
			if (Selected_Tool_Library == null) {
				MessageBox.Show(TextTranslation.Translate("Please select a Tool library:"));
				return;
			}
			if (Selected_Tool == null) {
				MessageBox.Show(TextTranslation.Translate("Please select a tool from the tool library:"));
				return;
			}
			// The shape list is rebuilt from the view's current selection on every click, so a
			// selection made while the dialog is open is used.
			MyShapeList.Clear();
			MyShapeList.AddSelectedEntities(view);
			MyShapeList.ToEntities();
			if (MyShapeList.Count < 1) {
				MessageBox.Show(TextTranslation.Translate("NO Objects Selected:"));
				return;
			}
			try {
				V_Cutter_Chamfer_Width =
				System.Convert.ToDouble(Desired_Cut_width_textBox.Text);
				if (V_Cutter_Chamfer_Width <= 0) {
					MessageBox.Show(TextTranslation.Translate("WARNING - Cut Width must be greater than zero?: "), TextTranslation.Translate("Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				Org_V_Cutter_Chamfer_Width = V_Cutter_Chamfer_Width;
				Cutting_Position_on_Blade_value =
				System.Convert.ToDouble(Cutting_Edge_Distance_From_Tip_textBox.Text);
				// Metric positions up to 0.99 are rejected, so 1.0 passes. In inches the limit is
				// 0.03936, so the preset 0.03937 is the smallest value accepted.
				if (Cutting_Position_on_Blade_value <= 0.99 && imperial == false) {
					MessageBox.Show(TextTranslation.Translate("WARNING - Cutting position " +
					" must be greater than or equal to 1 mm"), TextTranslation.Translate(
					"Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
				if (Cutting_Position_on_Blade_value <= 0.03936 && imperial == true) {
					MessageBox.Show(TextTranslation.Translate("WARNING - Cutting position " +
					" must be greater than oe equal to 0.03937 thou "), TextTranslation.Translate
					("Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}
			}
			catch (Exception) {
				// A text-to-number failure in either the width box or the cutting-position box
				// ends up here.
				MessageBox.Show(
				TextTranslation.Translate("V Cutter Width Error Must Be A positive " +
				"Number Greater than Zero:"));
				return;
			}
			// A return of 999 means the selected items have different Z heights. The warning has
			// already been shown, so the click just stops.
			stock_surface = Check_Z_Heights();
			if (stock_surface == 999) {
				return;
			}
			// The selection must lie at or below Z zero, so stock_surface is zero or negative from
			// here on.
			if (stock_surface > 0) {
				MessageBox.Show(TextTranslation.Translate("WARNING - Selected item is above stock surface?: "), TextTranslation.Translate("Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (V_Cutter_Chamfer_Width <= 0) {
				MessageBox.Show(
				TextTranslation.Translate("V Cutter Width Error Must Be " +
				"A positive Number Greater than Zero:"));
				return;
			}
			// Worked example with a 90 degree vee, width 1 and cutting position 1: the radius is
			// sin 45 times 1, about 0.7071. The depth is cos 45 times 1 plus 1, about 1.7071. The
			// width becomes 1.7071 divided by cos 45, about 2.4142. The new diameter is sin 45
			// times 2.4142 times 2, about 3.4142.
			V_Cutter_Radius = Math.Sin(V_Cutter_Angle / 2 * (Math.PI / 180)) *
			V_Cutter_Chamfer_Width;
			V_Cutter_Diameter = V_Cutter_Radius * 2;
			V_Cutter_Cutting_Depth = Math.Cos(V_Cutter_Angle * (Math.PI / 180) / 2) *
			V_Cutter_Chamfer_Width;
			V_Cutter_Cutting_Depth += Cutting_Position_on_Blade_value;
			V_Cutter_Chamfer_Width = V_Cutter_Cutting_Depth / Math.Cos(V_Cutter_Angle
			/ 2 * (Math.PI / 180));
			New_V_Cutter_Diameter = Math.Sin(V_Cutter_Angle / 2 * (Math.PI / 180)) *
			V_Cutter_Chamfer_Width * 2;
			// Subtracting a zero or negative surface height deepens the cut. With a surface at -2,
			// the example depth 1.7071 becomes 3.7071.
			V_Cutter_Cutting_Depth -= stock_surface;
			// The offset keeps the radius from the first width, 0.7071 in the example, not half of
			// the widened diameter.
			V_Cutter_Offset = V_Cutter_Radius;
			// The diameter passed on is the widened one, replacing the value copied from the tool
			// definition when the tool was chosen.
			V_Cutter_Diameter = New_V_Cutter_Diameter;
			if (V_Cutter_Diameter <= 0) {
				MessageBox.Show(TextTranslation.Translate("WARNING - V Cutter Dia must be positive: "), TextTranslation.Translate("Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (MyShapeList.Count <= 0) {
				MessageBox.Show(TextTranslation.Translate("WARNING - No Shapes Selected: "), TextTranslation.Translate("Warning..."), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Class_Add_New_Profile_Mop mop = new Class_Add_New_Profile_Mop();
			// The profile operation is built on the view's CAD file and its current selection.
			CamBam.CAM.MOPProfile mopprofile = new CamBam.CAM.MOPProfile(view.CADFile,
			view.Selection);
			// A style whose full name contains <Default> is swapped for the library's default
			// style before the operation is made.
			if (style.FullName.Contains("<Default>")) {
				Set_Style_To_Default();
			}
			mop.createMOP(file, V_Cutter_Diameter, V_Cutter_Cutting_Depth, V_tool_number,
			V_Cutter_Offset, toolname, tooltype, style, Selected_Style_Library,
			stylelibrary, mopprofile, stock_surface);
			// After creation the shape list is emptied and the default style restored.
			// Reload_Libraries reapplies any chosen style at the start of the next click.
			MyShapeList.Clear();
			Set_Style_To_Default();
		}

		#endregion

		void About_button_Click(object sender, EventArgs e)
		{
			MessageBox.Show(TextTranslation.Translate("Jordan Fielding"));
		}

		/// <summary>
		/// Rebuilds the style library, style and tool library from the stored names. With no stored
		/// style library it falls back on the drawing units. For a unit outside both unit lists,
		/// stylelibrary keeps its earlier value. With no stored style name it uses the library's
		/// default style. With no stored tool library the current one is left as it is.
		/// </summary>
		void Reload_Libraries()
		{
			if (Selected_Style_Library != null) {
				stylelibrary = CamBamConfig.Defaults.CAMStyleFolder.Find(Selected_Style_Library);
				stylelibrary.SetActive();
			}
			else {
				if (Drawing_units == "Millimeters" || Drawing_units == "Meters" ||
				Drawing_units == "Centimeters") {
					stylelibrary = CamBamConfig.Defaults.CAMStyleFolder.Find("Standard-mm");
					stylelibrary.SetActive();
				}
				if (Drawing_units == "Inches" || Drawing_units == "Thousandths") {
					stylelibrary = CamBamConfig.Defaults.CAMStyleFolder.Find("Standard-in");
					stylelibrary.SetActive();
				}
			}
			if (Selected_Style != null) {
				style = stylelibrary.Find(Selected_Style);
				style.GetCAMStyle();
				style.SetActive();
			}
			else {
				Set_Style_To_Default();
			}
			if (Selected_Tool_Library != null) {
				ToolLibrary =
				CamBamConfig.Defaults.ToolLibraries.Find(Selected_Tool_Library);
				ToolLibrary.SetActive();
			}
		}
		void label2_Click(object sender, EventArgs e)
		{
		}
		/// <summary>
		/// The style returned for an empty name stands as the library's default. It is loaded and
		/// made active every time this runs.
		/// </summary>
		public void Set_Style_To_Default()
		{
			style = stylelibrary.Find("");
			style.GetCAMStyle();
			style.SetActive();
		}
		/// <summary>
		/// Reads the selection from the static view, takes its extents and rounds both Z limits to
		/// six decimals, so tiny floating-point differences do not count. For example, a minimum of
		/// 0.0000001 and a maximum of 0 both round to 0 and pass. It returns the shared Z, or 999
		/// after the warning.
		/// </summary>
		public static double Check_Z_Heights()
		{
			
			ShapeList checklist = new ShapeList();
			checklist.AddSelectedEntities(Form1.view);
			CamBam.Geom.Point3F min = new Point3F();
			CamBam.Geom.Point3F max = new Point3F();
			checklist.GetExtrema(ref min, ref max);
			min.Z = Math.Round(min.Z, 6);
			max.Z = Math.Round(max.Z, 6);
			if (min.Z != max.Z) {
				MessageBox.Show
					(TextTranslation.Translate("WARNING - Selected Items Don't all Share the Same Z Height: "),
					 TextTranslation.Translate("Warning..."),
					 MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return 999;
			}
			return min.Z;
		}
		/// <summary>
		/// Disposes the designer's component container only on an explicit dispose, then lets the
		/// base form release its own resources.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
	}

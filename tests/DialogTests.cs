using System;
using System.Linq;
using System.Windows.Forms;
using CamBam;
using CamBam.CAM;
using CamBam.Library;
using CamBam.UI;
using CamBam.Values;
using Xunit;

namespace Break_Edges.Tests
{
	public class DialogTests
	{
		/// <summary>
		/// Display name of the 90° V-cutter in the Default-mm library, which the stub builds from a
		/// 12 mm cutter size.
		/// </summary>
		const string Vee90mm = "12mm V-Cutter 90°";

		[Fact]
		public void Plugins_menu_item_opens_the_dialog()
		{
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, 0)) {
				Assert.Same(ThisApplication.TopWindow, form.Owner);
				Assert.True(form.Visible);
				Assert.NotNull(Host.Find<Button>(form, "button1").Image);
				// The tool library box lists every library of the config, in their order there.
				Assert.Equal(new[] { "Default-mm", "Default-in" }, Host.Find<ComboBox>(form, "Select_Tool_Library_comboBox").Items.Cast<string>());
			}
		}

		[Theory]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", "1")]
		[InlineData(DrawingUnits.Inches, "Default-in", "0.03937")]
		public void Dialog_defaults_follow_the_drawing_units(DrawingUnits units, string toolLibrary, string distance)
		{
			using (Form1 form = Host.Open(units, 0)) {
				Assert.Equal(new[] { "Standard-mm", "Standard-in" }, Host.Find<ComboBox>(form, "Select_Style_Library_comboBox").Items.Cast<string>());
				// Tools are expected sorted by display name, whatever order the library holds them
				// in.
				Assert.Equal(CamBamConfig.Defaults.ToolLibraries.Find(toolLibrary).Select(t => t.DisplayName).OrderBy(n => n),
					Host.Find<ComboBox>(form, "Select_Tool_comboBox").Items.Cast<string>());
				// Both distances default to one millimetre in the drawing's unit: 1 / 25.4 rounds
				// to 0.03937 inches.
				Assert.Equal(distance, Host.Find<TextBox>(form, "Desired_Cut_width_textBox").Text);
				Assert.Equal(distance, Host.Find<TextBox>(form, "Cutting_Edge_Distance_From_Tip_textBox").Text);
			}
		}

		[Fact]
		public void Chosen_style_library_and_style_go_to_the_new_part()
		{
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, 0)) {
				Host.Pick(form, "Select_Style_Library_comboBox", "Standard-in");
				// Standard-in holds an unnamed default style and Finish, but only the named one is
				// expected in the list.
				Assert.Equal(new[] { "Finish" }, Host.Find<ComboBox>(form, "Select_Style_comboBox1").Items.Cast<string>());
				Host.Pick(form, "Select_Style_comboBox1", "Finish");
				Host.Pick(form, "Select_Tool_Library_comboBox", "Default-mm");
				Host.Pick(form, "Select_Tool_comboBox", Vee90mm);
				form.Create_Mop_Click(null, EventArgs.Empty);
				CAMPart part = Host.File.Parts.Single();
				Assert.Equal("Standard-in", part.StyleLibrary);
				Assert.Equal("Finish", part.Style);
				Assert.Equal("Finish", ((MOPProfile)part.MachineOps.Single()).Style);
				// Switching library without picking a style is expected to give the next part the
				// empty default style name.
				Host.Pick(form, "Select_Style_Library_comboBox", "Standard-mm");
				form.Create_Mop_Click(null, EventArgs.Empty);
				Assert.Equal("", Host.File.Parts.Last().Style);
			}
		}

		[Theory]
		[InlineData("12mm V-Cutter 60°", null)]
		[InlineData("6mm End Mill", "not specified as a V-cutter")]
		[InlineData("12mm V-Cutter 120°", "V Cutter Angle Error")]
		public void Only_a_V_cutter_up_to_90_degrees_is_taken(string tool, string message)
		{
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, 0)) {
				Host.Pick(form, "Select_Tool_Library_comboBox", "Default-mm");
				Host.Pick(form, "Select_Tool_comboBox", tool);
				// Picking a tool alone runs the check: the 60° cutter gives no message, any other
				// tool exactly one.
				Assert.Equal(message == null ? 0 : 1, Host.Messages.Count);
				// With no messages this passes without calling Contains, so the null expected text
				// is never used.
				Assert.All(Host.Messages, text => Assert.Contains(message, text));
			}
		}

		[Theory]
		[InlineData("6mm End Mill", null)]
		[InlineData("12mm V-Cutter 120°", null)]
		[InlineData(null, "Default-in")]
		public void A_rejected_tool_or_one_of_another_library_is_not_used(string tool, string toolLibrary)
		{
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, 0)) {
				Host.Pick(form, "Select_Tool_Library_comboBox", "Default-mm");
				Host.Pick(form, "Select_Tool_comboBox", Vee90mm);
				if (tool != null) {
					Host.Pick(form, "Select_Tool_comboBox", tool);
				}
				if (toolLibrary != null) {
					Host.Pick(form, "Select_Tool_Library_comboBox", toolLibrary);
				}
				// The 90° cutter picked first must not survive a rejected pick or a change of
				// library.
				form.Create_Mop_Click(null, EventArgs.Empty);
				// Last, because a rejected pick such as the 120° cutter has already shown its own
				// message.
				Assert.Contains("Please select a tool", Host.Messages.Last());
				Assert.Empty(Host.File.Parts);
			}
		}

		/// <summary>
		/// With the default width and distance of 1 mm, the 90° cutter gives diameter 3.4142 and a
		/// target depth 1.7071 below the shapes' Z: 0 gives -1.7071, -2 gives -3.7071.
		/// </summary>
		[Theory]
		[InlineData(0, -1.7071)]
		[InlineData(-2, -3.7071)]
		public void Create_Mop_inserts_the_chamfer_profile_in_a_new_part(double z, double depth)
		{
			// Two squares at the same Z, so the profile holds 2 shapes and the Z checks pass.
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, z, z)) {
				Host.Pick(form, "Select_Tool_Library_comboBox", "Default-mm");
				Host.Pick(form, "Select_Tool_comboBox", Vee90mm);
				form.Create_Mop_Click(null, EventArgs.Empty);
				CAMPart part = Host.File.Parts.Single();
				Assert.Equal("Break Edges Part ", part.Name);
				MOPProfile op = (MOPProfile)part.MachineOps.Single();
				Assert.Equal("Break Edges ", op.Name);
				Assert.Equal(3.4142, op.ToolDiameter.Value, 4);
				Assert.Equal(depth, op.TargetDepth.Value, 4);
				Assert.Equal(z, op.StockSurface.Value, 4);
				Assert.Equal(ToolProfiles.Vee, op.ToolProfile.Value);
				Assert.Equal(CamBamConfig.Defaults.ToolLibraries.Find("Default-mm").Single(t => t.DisplayName == Vee90mm).Index, op.ToolNumber.Value);
				Assert.Equal(2, op.Shapes.Count);
				Assert.Empty(Host.Messages);
				form.Create_Mop_Click(null, EventArgs.Empty);
				// A second part in the same drawing gets a numbered suffix, while the first name
				// ends in a space.
				Assert.Equal("Break Edges Part -> 01", Host.File.Parts.Last().Name);
			}
		}

		[Fact]
		public void An_inside_profile_gets_the_chamfer_offset_as_roughing_clearance()
		{
			using (Host.Open(DrawingUnits.Millimeters, 0)) {
				// createMOP is called directly with tool type 4, V_MILL in ToolScale, on an inside
				// profile; the 0.7071 argument comes back negated as the roughing clearance.
				MOPProfile profile = new MOPProfile(Host.File, Host.UI.ActiveView.Selection);
				profile.InsideOutside = new CBValue<InsideOutsideOptions> { Value = InsideOutsideOptions.Inside };
				CAMStyleLibrary styles = CamBamConfig.Defaults.CAMStyleFolder.Find("Standard-mm");
				new Class_Add_New_Profile_Mop().createMOP(Host.File, 3.4142, 1.7071, 2, 0.7071, Vee90mm, 4, styles.Find(""), null, styles, profile, 0);
				Assert.Equal(-0.7071, profile.RoughingClearance.Value, 4);
			}
		}

		[Theory]
		[InlineData(1, ToolProfiles.EndMill)]
		[InlineData(2, ToolProfiles.BallNose)]
		public void createMOP_gives_the_tool_type_its_tool_profile(int toolType, ToolProfiles toolProfile)
		{
			using (Host.Open(DrawingUnits.Millimeters, 0)) {
				MOPProfile profile = new MOPProfile(Host.File, Host.UI.ActiveView.Selection);
				CAMStyleLibrary styles = CamBamConfig.Defaults.CAMStyleFolder.Find("Standard-mm");
				// Tool type codes follow ToolScale: 1, END_MILL, maps to EndMill and 2,
				// BALLNOSE_MILL, to BallNose.
				new Class_Add_New_Profile_Mop().createMOP(Host.File, 6, 1, 1, 0, "6mm", toolType, styles.Find(""), null, styles, profile, 0);
				Assert.Equal(toolProfile, profile.ToolProfile.Value);
			}
		}

		/// <summary>
		/// Each case breaks one rule with the rest valid and expects one message box holding the
		/// given text and no new part; the inch case expects a distance of 0.03 to be refused below
		/// the 0.03937 minimum.
		/// </summary>
		[Theory]
		[InlineData(DrawingUnits.Millimeters, null, null, "1", "1", new double[] { 0 }, "Please select a Tool library")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", null, "1", "1", new double[] { 0 }, "Please select a tool")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", Vee90mm, "1", "1", new double[0], "NO Objects Selected")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", Vee90mm, "0", "1", new double[] { 0 }, "Cut Width must be greater than zero")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", Vee90mm, "", "1", new double[] { 0 }, "V Cutter Width Error")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", Vee90mm, "1", "0.5", new double[] { 0 }, "greater than or equal to 1 mm")]
		[InlineData(DrawingUnits.Inches, "Default-in", "0.5in V-Cutter 90°", "0.03937", "0.03", new double[] { 0 }, "0.03937 thou")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", Vee90mm, "1", "1", new double[] { 0, -1 }, "Don't all Share the Same Z")]
		[InlineData(DrawingUnits.Millimeters, "Default-mm", Vee90mm, "1", "1", new double[] { 1 }, "above stock surface")]
		public void Create_Mop_refuses_with_a_message(DrawingUnits units, string toolLibrary, string tool, string width, string distance, double[] shapeZ, string message)
		{
			using (Form1 form = Host.Open(units, shapeZ)) {
				if (toolLibrary != null) {
					Host.Pick(form, "Select_Tool_Library_comboBox", toolLibrary);
				}
				if (tool != null) {
					Host.Pick(form, "Select_Tool_comboBox", tool);
				}
				Host.Find<TextBox>(form, "Desired_Cut_width_textBox").Text = width;
				Host.Find<TextBox>(form, "Cutting_Edge_Distance_From_Tip_textBox").Text = distance;
				form.Create_Mop_Click(null, EventArgs.Empty);
				// Single also fails if a tool pick or another check showed a second message.
				Assert.Contains(message, Host.Messages.Single());
				Assert.Empty(Host.File.Parts);
			}
		}

		[Fact]
		public void About_shows_the_author()
		{
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, 0)) {
				Host.Find<Button>(form, "About_button").PerformClick();
				Assert.Equal("Jordan Fielding", Host.Messages.Single());
			}
		}
	}
}

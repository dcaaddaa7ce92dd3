using System.Linq;
using System.Windows.Forms;
using CamBam;
using CamBam.UI;
using Xunit;

namespace Break_Edges.Tests
{
	public class DialogTests
	{
		[Fact]
		public void Plugins_menu_item_opens_the_dialog()
		{
			using (Form1 form = Host.Open(DrawingUnits.Millimeters, 0)) {
				Assert.Same(ThisApplication.TopWindow, form.Owner);
				Assert.True(form.Visible);
				Assert.NotNull(Host.Find<Button>(form, "button1").Image);
				Assert.Equal(new[] { "Default-mm", "Default-in" }, Host.Find<ComboBox>(form, "Select_Tool_Library_comboBox").Items.Cast<string>());
			}
		}
	}
}

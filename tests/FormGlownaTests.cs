using System.Linq;
using System.Windows.Forms;
using KOLKaP_Admin;
using Xunit;

namespace Tests
{
	public class FormGlownaTests
	{
		[Fact]
		public void FormGlowna_ShowsBazaAndIniTabs()
		{
			using (FormGlowna form = new FormGlowna())
			{
				form.Show();
				Application.DoEvents();
				// Single fails unless exactly one TabControl sits directly on the form.
				TabControl tabs = form.Controls.OfType<TabControl>().Single();
				Assert.Equal(new[] { "Baza", "Ini" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
				Assert.Equal("KOLKaP Administracja", form.Text);
				form.Close();
			}
		}
	}
}

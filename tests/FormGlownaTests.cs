using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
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
				TabControl tabs = form.Controls.OfType<TabControl>().Single();
				Assert.Equal(new[] { "Baza", "Ini" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text).ToArray());
				Assert.Equal("KOLKaP Administracja", form.Text);
				form.Close();
			}
		}

		[Fact]
		public void Testuj_ServerThatIsNotThere_ShowsFailureMessage()
		{
			using (FormGlowna form = new FormGlowna())
			{
				form.Show();
				Okna.Pole<TextEdit>(form, "teSerwer").Text = "localhost,1";
				Okna.Pole<TextEdit>(form, "teLogin").Text = "sa";
				Assert.True(Okna.Pole<SimpleButton>(form, "sbTestuj").Enabled);
				var okna = Okna.ZOknami(() => Okna.Klik(form, "sbTestuj"), DialogResult.OK);
				Assert.Equal(new[] { "Nieudana próba połączenia do bazy" }, okna);
				Assert.False(Okna.Pole<Control>(form, "pnPrzyciskiWersje").Enabled);
				form.Close();
			}
		}
	}
}

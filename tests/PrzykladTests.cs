using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using Przyklad;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The example's host part for 004: "Przyklad.exe FormX" logs in through FormLogowanie and opens
	/// the form through its own entry point.
	/// </summary>
	public class PrzykladTests
	{
		/// <summary>Answers FormLogowanie with the application login; other windows with OK.</summary>
		private static Func<Form, DialogResult> Logowanie(Aplikacja app, string haslo, Func<Form, DialogResult> formularz)
		{
			return okno =>
			{
				if (okno is OknoKomunikatu || !(okno is KForm)) return DialogResult.OK;
				if (!(okno is FormLogowanie)) return formularz(okno);
				Okna.Pole<KComboBox>(okno, "cbSerwer").Text = Baza.Serwer;
				Okna.Pole<KComboBox>(okno, "cbBaza").Text = app.Baza.Nazwa;
				Okna.Pole<KComboBox>(okno, "cbUzytkownik").Text = Aplikacja.Login;
				Okna.Pole<KTextBox>(okno, "tbHaslo").Text = haslo;
				return DialogResult.OK;
			};
		}

		/// <summary>What a window shows: its controls' texts, tree nodes and grid rows.</summary>
		private static IEnumerable<string> Widoczne(Control c)
		{
			IEnumerable<string> teksty = new[] { c.Text };
			if (c is TreeView tv) teksty = teksty.Concat(Wezly(tv.Nodes));
			if (c is DataGrid dg && dg.DataSource != null)
				teksty = teksty.Concat(((CurrencyManager)dg.BindingContext[dg.DataSource, dg.DataMember]).List
					.Cast<DataRowView>().SelectMany(w => w.Row.ItemArray.Select(v => v.ToString())));
			return teksty.Concat(c.Controls.Cast<Control>().SelectMany(Widoczne));
		}

		private static IEnumerable<string> Wezly(TreeNodeCollection wezly)
		{
			return wezly.Cast<TreeNode>().SelectMany(n => new[] { n.Text }.Concat(Wezly(n.Nodes)));
		}

		[Theory]
		[InlineData("FormUzytkownicy", "Użytkownicy", "ADMIN")]
		[InlineData("FormGrupyUzytkownikow", "Grupy użytkowników - uprawnienia do aplikacji", "Administratorzy")]
		[InlineData("FormPrawa", "Prawa", "Administracja")]
		[InlineData("FormOpcjeLista", "Opcje", "Opcja testowa")]
		[InlineData("FormOpcjeUzytkownika", "Opcje na pasku narzędzi (ADMINISTRATOR  Admin)", "Opcja testowa")]
		[InlineData("FormSlownikTabel", "Słownik tabel", null)]
		[InlineData("FormLogTabeli", "FormLogTabeli", "Ilość pozycji: 0")]
		[InlineData("FormKonfiguracja", "Konfiguracja", "Admin   ADMINISTRATOR")]
		[InlineData("FormZmianaHaslaUzytkownika", "Zmiana hasła", "Nowe hasło")]
		public void EachForm_OpensAfterLogin_WithItsData_NoErrorWindow(string nazwa, string tytul, string dane)
		{
			using (Aplikacja app = new Aplikacja())
			{
				// The seed has no toolbar option (nor tables in the dictionary, so FormSlownikTabel's list stays empty).
				app.Skalar("INSERT INTO opcje VALUES (gen_random_uuid(), 'Opcja testowa', 'actTest', '01')");
				string typ = null;
				List<string> widoczne = null;
				List<string> okna = Okna.ZOknami(() => Assert.True(Formularze.Otworz(nazwa)), Logowanie(app, Aplikacja.Haslo, okno =>
				{
					typ = okno.GetType().Name;
					// The log is read only on "Pokaż log".
					if (okno is FormLogTabeli) Okna.Klik(okno, "btnPokazLog");
					widoczne = Widoczne(okno).ToList();
					return DialogResult.Cancel;
				}));
				Assert.Equal(new[] { "Logowanie", tytul }, okna);
				Assert.Equal(nazwa, typ);
				if (dane != null) Assert.Contains(dane, widoczne);
			}
		}

		[Fact]
		public void WrongPassword_ShowsLoginError_FormNotOpened()
		{
			using (Aplikacja app = new Aplikacja())
			{
				List<string> okna = Okna.ZOknami(() => Formularze.Otworz("FormUzytkownicy"), Logowanie(app, "zle", okno => DialogResult.Cancel));
				Assert.Equal("Logowanie", okna.First());
				Assert.Equal("Nieudane logowanie użytkownika ADMIN do bazy " + app.Baza.Nazwa, okna.Last());
				Assert.DoesNotContain("Użytkownicy", okna);
				Assert.False(Formularze.Otworz("KGrid"));
			}
		}
	}
}

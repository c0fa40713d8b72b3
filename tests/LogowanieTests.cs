/*
 * Checks what a login leaves in Parametry, Prawa and the uzytkownicy table, and how the host's
 * Formularze.Otworz goes through FormLogowanie. Otworz fills the login window with the test
 * server, database, ADMIN login and a given password, and answers any OknoKomunikatu with OK.
 * Every other window is passed to the caller's answer. Each assertion therefore lists the window
 * texts in order: the login first, then the opened form or the login error.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using Przyklad;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The example's login: Parametry and Prawa for the seed administrator; "Przyklad.exe FormX" logs in
	/// through FormLogowanie with the user's own password and opens the form.
	/// </summary>
	public class LogowanieTests
	{
		/// <summary>Opens the form through FormLogowanie as ADMIN with the password; the form is answered by formularz.</summary>
		private static List<string> Otworz(Aplikacja app, string nazwa, string haslo, Func<Form, DialogResult> formularz)
		{
			// Formularze.Otworz returns whether it handled the name. The assertion sits inside the
			// action, so an unknown name fails the test.
			return Okna.ZOknami(() => Assert.True(Formularze.Otworz(nazwa)), okno =>
			{
				if (okno is OknoKomunikatu) return DialogResult.OK;
				if (!(okno is FormLogowanie)) return formularz(okno);
				// The fields are set through their Text, which is what the login window reads when
				// it closes with OK.
				Okna.Pole<KComboBox>(okno, "cbSerwer").Text = Baza.Serwer;
				Okna.Pole<KComboBox>(okno, "cbBaza").Text = app.Baza.Nazwa;
				Okna.Pole<KComboBox>(okno, "cbUzytkownik").Text = Aplikacja.Login;
				Okna.Pole<KTextBox>(okno, "tbHaslo").Text = haslo;
				return DialogResult.OK;
			});
		}

		[Fact]
		public void Zaloguj_SetsParametryAndRights_ChangedPasswordLogsIn_OldOneShowsLoginError_NoForm()
		{
			using (Aplikacja app = new Aplikacja())
			{
				Parametry p = Parametry.PodlaczInstancje();
				// These are the seed user's and the seed company's ids.
				Assert.Equal(new Guid("00000000-0000-0000-0000-000000000100"), p.Odczytaj("ID_UZYTKOWNIKA"));
				Assert.Equal(new Guid("00000000-0000-0000-0000-000000000001"), p.Odczytaj("ID_FIRMY"));
				Assert.Equal("ADMINISTRATOR", p.Odczytaj("NAZWISKO"));
				Assert.Equal("S", p.Odczytaj("GRUPA_ADMIN"));
				Assert.IsType<SqlConnection>(p.Odczytaj("CONNECTION"));
				// The seed administrator holds the delete right on users.
				Assert.True(Prawa.PodlaczInstancje().ADM__UZYTKOWNICY.Usuwanie);
				// The login stamps data_logowania for the user.
				Assert.NotNull(app.Skalar("SELECT data_logowania FROM uzytkownicy WHERE login = @p0", Aplikacja.Login));
				// The first login uses an empty password. The change form then sets a new one and
				// is closed by its own button.
				Assert.Equal(new[] { "Logowanie", "Zmiana hasła" }, Otworz(app, "FormZmianaHaslaUzytkownika", "", okno =>
				{
					Okna.Pole<TextEdit>(okno, "teNoweHaslo").Text = "Nowe1";
					Okna.Pole<TextEdit>(okno, "tePotwierdzenieHasla").Text = "Nowe1";
					Okna.Klik(okno, "sbZatwierdz");
					return okno.DialogResult;
				}));
				// After the change the empty password fails, so only the login error is shown and
				// no form opens.
				Assert.Equal(new[] { "Logowanie", "Nieudane logowanie użytkownika ADMIN do bazy " + app.Baza.Nazwa },
					Otworz(app, "FormUzytkownicy", "", okno => DialogResult.Cancel));
				// The new password is typed in lower case and still logs in.
				Assert.Equal(new[] { "Logowanie", "Użytkownicy" }, Otworz(app, "FormUzytkownicy", "nowe1", okno => DialogResult.Cancel));
				// A name that is not a form the host opens returns false.
				Assert.False(Formularze.Otworz("KGrid"));
			}
		}
	}
}

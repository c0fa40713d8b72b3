using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GalleLio;
using GalleLio.Windows.Forms;
using GalleLio.WzorAplikacji_NET.WParametry_NET;
using Xunit;

namespace Tests
{
	/// <summary>The GalleLio helpers (amount in words, strings, rounding, identifiers, ini files) and its two windows.</summary>
	public class GalleLioHelperTests
	{
		/// <summary>
		/// Results start with a space. 2–4 take złote/grosze; 5 and up and the teens take
		/// złotych/groszy; 1 grosz stands alone. See 22.22, 11.11 and 101.01.
		/// </summary>
		[Theory]
		[InlineData("1234.56", " jeden tysiąc dwieście trzydzieści cztery złote pięćdziesiąt sześć groszy")]
		[InlineData("0", " zero złotych zero groszy")]
		[InlineData("1", " jeden złoty zero groszy")]
		[InlineData("11.11", " jedenaście złotych jedenaście groszy")]
		[InlineData("22.22", " dwadzieścia dwa złote dwadzieścia dwa grosze")]
		[InlineData("101.01", " sto jeden złotych jeden grosz")]
		[InlineData("2000", " dwa tysiące złotych zero groszy")]
		[InlineData("5000", " pięć tysięcy złotych zero groszy")]
		[InlineData("13000", " trzynaście tysięcy złotych zero groszy")]
		public void KwotaSlownie_AmountInPolishWords(string kwota, string slownie)
		{
			Assert.Equal(slownie, KwotaSlownie.Konwertuj(decimal.Parse(kwota, CultureInfo.InvariantCulture)));
		}

		[Fact]
		public void Stringi_StripsPolishLetters_AndRowDataRoundTrip_AmpersandEscaped()
		{
			Assert.Equal("Zazolc gesla jazn LODZ", Stringi.UsunPolskie("Zażółć gęślą jaźń ŁÓDŹ"));

			// With a namespace set, GetXml carries an xmlns that the conversion has to accept.
			DataSet ds = new DataSet("DsTest") { Namespace = "http://tempuri.org/DsTest.xsd" };
			DataTable t = ds.Tables.Add("OSOBA");
			t.Columns.Add("ID");
			t.Columns.Add("NAZWA");
			t.Rows.Add("1", "Nowak");
			t.Rows.Add("2", "Kowalski");
			string rowData = Stringi.ConvertDataSetToRowData(ds.GetXml(), "OSOBA");
			Assert.Equal("<ROWDATA><ROW ID=\"1\" NAZWA=\"Nowak\" /><ROW ID=\"2\" NAZWA=\"Kowalski\" /></ROWDATA>", rowData);
			Assert.Equal("<OSOBA>\r\n<ID>1</ID>\r\n<NAZWA>Nowak</NAZWA>\r\n</OSOBA>\r\n<OSOBA>\r\n<ID>2</ID>\r\n<NAZWA>Kowalski</NAZWA>\r\n</OSOBA>\r\n",
				Stringi.ConvertRowDataToDataSet(rowData, "OSOBA"));
			t.Rows.Add("3", "Nowak & Syn");
			// The value is read back with XElement, so the & must be escaped in the row data for
			// it to survive.
			Assert.Equal("Nowak & Syn", System.Xml.Linq.XElement.Parse(Stringi.ConvertDataSetToRowData(ds.GetXml(), "OSOBA")).Elements().Last().Attribute("NAZWA").Value);
		}

		/// <summary>
		/// Rounds half away from zero: 2.345 → 2.35 and -2.5 → -3, where banker's rounding would
		/// give -2. The last case exceeds int range.
		/// </summary>
		[Theory]
		[InlineData(2.345, 2, 2.35)]
		[InlineData(-2.5, 0, -3)]
		[InlineData(3000000000.4, 0, 3000000000)]
		public void Oblicz_RoundsHalfAwayFromZero_BeyondIntToo(double wartosc, int precyzja, double wynik)
		{
			Assert.Equal((decimal)wynik, Oblicz.RoundUp((decimal)wartosc, precyzja));
			if (precyzja == 0) Assert.Equal(wynik, Oblicz.RoundUp(wartosc, precyzja));
		}

		/// <summary>
		/// NIP and NRB accept separators, while a wrong last digit or a short number fails.
		/// </summary>
		[Theory]
		[InlineData(Identyfikator.Rodzaj.PESEL, "44051401359", true)]
		[InlineData(Identyfikator.Rodzaj.PESEL, "44051401358", false)]
		[InlineData(Identyfikator.Rodzaj.PESEL, "4405140135", false)]
		[InlineData(Identyfikator.Rodzaj.NIP, "526-025-02-74", true)]
		[InlineData(Identyfikator.Rodzaj.NIP, "1234563219", false)]
		[InlineData(Identyfikator.Rodzaj.NIP, "1000000160", false)]
		[InlineData(Identyfikator.Rodzaj.REGON, "732065814", true)]
		[InlineData(Identyfikator.Rodzaj.REGON, "100000050", true)]
		[InlineData(Identyfikator.Rodzaj.REGON, "123456786", false)]
		[InlineData(Identyfikator.Rodzaj.NRB, "61 1090 1014 0000 0712 1981 2874", true)]
		[InlineData(Identyfikator.Rodzaj.NRB, "61109010140000071219812875", false)]
		public void Identyfikator_CheckDigit(Identyfikator.Rodzaj rodzaj, string numer, bool poprawny)
		{
			Assert.Equal(poprawny, Identyfikator.Sprawdz(rodzaj, numer));
		}

		[Fact]
		public void Ini_WritesAndReadsValues_MissingKeyIsEmpty()
		{
			string plik = Path.Combine(Path.GetTempPath(), "galleLio-" + Guid.NewGuid().ToString("N") + ".ini");
			try
			{
				Ini ini = new Ini(plik);
				ini.WriteValue("Baza", "Serwer", "localhost");
				ini.WriteValue("Baza", "Nazwa", "KADRY");
				ini.WriteValue("Okno", "Szerokosc", "800");
				ini.WriteValue("Baza", "Serwer", "serwer2");
				// Rewriting a key keeps its place. Sections and keys stay in first-write order
				// with CRLF endings.
				Assert.Equal("[Baza]\r\nSerwer=serwer2\r\nNazwa=KADRY\r\n[Okno]\r\nSzerokosc=800\r\n", File.ReadAllText(plik));
				// Section and key lookups ignore case.
				Assert.Equal("serwer2", ini.ReadValue("baza", "SERWER"));
				Assert.Equal("800", ini.ReadValueUtf8("Okno", "Szerokosc"));

				// A missing key or section reads as an empty string, but as null from
				// ReadValueUtf8.
				Assert.Equal("", ini.ReadValue("Baza", "Haslo"));
				Assert.Equal("", ini.ReadValue("Brak", "Serwer"));
				Assert.Null(ini.ReadValueUtf8("Baza", "Haslo"));
			}
			finally
			{
				File.Delete(plik);
			}
		}

		[Theory]
		[InlineData(OknoKomunikatu.Rodzaj.Blad, "Błąd", "pnBlad", "btnBladOK", DialogResult.OK)]
		[InlineData(OknoKomunikatu.Rodzaj.Informacja, "Informacja", "pnInformacja", "btnOK", DialogResult.OK)]
		[InlineData(OknoKomunikatu.Rodzaj.Pytanie, "Pytanie", "pnPytanie", "btnNie", DialogResult.No)]
		public void OknoKomunikatu_EachKindShowsItsButtons(OknoKomunikatu.Rodzaj rodzaj, string tytul, string panel, string przycisk, DialogResult wynik)
		{
			string pokazanyTytul = null;
			int wysokoscPanelu = 0;
			DialogResult zwrocony = DialogResult.None;
			// without CONNECTION_STRING a Blad box is not written to dbo.W_BLEDY (another test may have logged in)
			Parametry parametry = Parametry.PodlaczInstancje();
			// The value is put back after the box so other tests keep it.
			object polaczenie = parametry.Odczytaj("CONNECTION_STRING");
			parametry.Ustaw("CONNECTION_STRING", null);
			var okna = Okna.ZOknami(() => zwrocony = OknoKomunikatu.Wyswietl("Komunikat", "Szczegóły", rodzaj), okno =>
			{
				pokazanyTytul = okno.Text;
				wysokoscPanelu = Okna.Pole<Control>(okno, panel).Height;
				Okna.Klik(okno, przycisk);
				return okno.DialogResult;
			});
			parametry.Ustaw("CONNECTION_STRING", polaczenie);
			Assert.Equal(new[] { "Komunikat" }, okna);
			Assert.Equal(tytul, pokazanyTytul);
			Assert.Equal(50, wysokoscPanelu);
			Assert.Equal(wynik, zwrocony);
		}

		[Fact]
		public void OknoOczekiwania_StaysUntilLastZamknij()
		{
			OknoOczekiwania.Wyswietl(OknoOczekiwania.Rodzaj.oknoStandard);
			// Each Wyswietl needs its own Zamknij. One window is reused and is disposed only at
			// the last Zamknij.
			OknoOczekiwania.Wyswietl();
			Form okno = Application.OpenForms.OfType<OknoOczekiwania>().Single();
			Assert.True(okno.Visible);
			Assert.Equal("Proszę czekać ...", Okna.Pole<Control>(okno, "lbGlowna").Text);
			OknoOczekiwania.Zamknij();
			Assert.False(okno.IsDisposed);
			OknoOczekiwania.Zamknij();
			Assert.True(okno.IsDisposed);
		}
	}
}

using System;
using System.Drawing;
using System.Windows.Forms;
using GalleLio.Grids;
using GalleLio.Windows.Forms;

namespace Przyklad
{
	/// <summary>
	/// Przykład biblioteki GalleLio: "Przyklad.exe NazwaKontrolki" pokazuje na oknie KForm kontrolkę,
	/// której nie używa żaden formularz projektu, z kilkoma elementami ustawionymi z kodu.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			string nazwa = args.Length > 0 ? args[0] : "";
			Control kontrolka;
			switch (nazwa)
			{
				case "KCalendar": kontrolka = Kalendarz(); break;
				case "KScheduleGrid": kontrolka = Harmonogram(); break;
				case "KTimeBar": kontrolka = PasekCzasu(); break;
				case "KGrid":
				case "KMonthGrid": kontrolka = Siatka(); break;
				case "KDateEdit": kontrolka = PoleDaty(); break;
				case "KDateTimePicker": kontrolka = WyborDaty(); break;
				default:
					if (Formularze.Otworz(nazwa)) return;
					Console.Error.WriteLine("Użycie: Przyklad.exe KCalendar|KScheduleGrid|KTimeBar|KGrid|KMonthGrid|KDateEdit|KDateTimePicker");
					return;
			}
			KForm okno = new KForm();
			okno.Name = "Przyklad" + nazwa;
			okno.Text = "GalleLio - " + nazwa;
			okno.ClientSize = new Size(720, 420);
			okno.Controls.Add(kontrolka);
			Application.Run(okno);
		}

		/// <summary>Kalendarz trzech miesięcy z opisanymi dniami i zaznaczonym tygodniem.</summary>
		static Control Kalendarz()
		{
			DateTime dzis = DateTime.Today;
			KCalendar kalendarz = new KCalendar();
			kalendarz.Dock = DockStyle.Fill;
			kalendarz.DataOd = dzis.AddMonths(-1);
			kalendarz.DataDo = dzis.AddMonths(1);
			kalendarz[dzis].Tekst = "Dziś";
			kalendarz[dzis.AddDays(2)].Tekst = "Kino";
			kalendarz[dzis.AddDays(7)].Tekst = "Urlop";
			kalendarz.Od = dzis;
			kalendarz.Do = dzis.AddDays(4);
			return kalendarz;
		}

		/// <summary>Harmonogram tygodnia: godziny pracy dziś i jutro zaznaczone kolorem.</summary>
		static Control Harmonogram()
		{
			KScheduleGrid harmonogram = new KScheduleGrid();
			harmonogram.Dock = DockStyle.Fill;
			harmonogram.DataOd = DateTime.Today.AddDays(-1);
			harmonogram.DataDo = DateTime.Today.AddDays(5);
			for (DateTime t = DateTime.Today.AddHours(8); t < DateTime.Today.AddHours(16); t = t.AddMinutes(15))
			{
				harmonogram[t].KolorTla = Color.LightGreen;
				harmonogram[t.AddDays(1)].KolorTla = Color.LightSkyBlue;
			}
			return harmonogram;
		}

		/// <summary>Pasek kwadransów jednego dnia z zaznaczonymi godzinami 8:00-16:00.</summary>
		static Control PasekCzasu()
		{
			KTimeBar pasek = new KTimeBar();
			pasek.Dock = DockStyle.Top;
			pasek.Height = 60;
			pasek.Data = DateTime.Today;
			pasek.Od = DateTime.Today.AddHours(8);
			pasek.Do = DateTime.Today.AddHours(16);
			pasek[DateTime.Today.AddHours(12)].KolorTla = Color.LightGreen;
			return pasek;
		}

		/// <summary>Siatka miesięcy i dni tygodnia (Miesiac, Tydzien z KMonthGrid.cs): pierwszy taki dzień w miesiącu.</summary>
		static Control Siatka()
		{
			int rok = DateTime.Today.Year;
			KGrid siatka = new KGrid();
			siatka.Dock = DockStyle.Fill;
			siatka.RowCount = Tydzien.Nazwy.Length + 1;
			siatka.ColCount = Miesiac.Nazwy.Length + 1;
			siatka.DefaultColWidth = 100;
			siatka.DefaultRowHeight = 30;
			siatka.FixedColsWidth = 110;
			for (int m = 1; m <= 12; m++)
				siatka[m, 0].Tekst = Miesiac.Nazwy[m - 1] + " (" + Miesiac.IleTygodni(new DateTime(rok, m, 1)) + " tyg.)";
			for (int d = 1; d <= 7; d++)
				siatka[0, d].Tekst = Tydzien.Nazwy[d - 1];
			for (DateTime t = new DateTime(rok, 1, 1); t.Year == rok; t = t.AddDays(1))
				if (t.Day <= 7)
					siatka[t.Month, Tydzien.DzienTygodnia(t)].Tekst = t.ToString("d MMM");
			return siatka;
		}

		/// <summary>Pole daty z wpisaną datą i drugie, puste, do którego przechodzi fokus.</summary>
		static Control PoleDaty()
		{
			KPanel panel = new KPanel();
			panel.Dock = DockStyle.Fill;
			KDateEdit data = new KDateEdit();
			data.Location = new Point(20, 20);
			data.Width = 140;
			data.Value = DateTime.Today;
			KDateEdit pusta = new KDateEdit();
			pusta.Location = new Point(20, 60);
			pusta.Width = 140;
			panel.Controls.Add(data);
			panel.Controls.Add(pusta);
			return panel;
		}

		/// <summary>KDateTimePicker z datą i drugi z pustą datą (DBNull).</summary>
		static Control WyborDaty()
		{
			KPanel panel = new KPanel();
			panel.Dock = DockStyle.Fill;
			KDateTimePicker data = new KDateTimePicker();
			data.Location = new Point(20, 20);
			data.KValue = DateTime.Today;
			KDateTimePicker pusta = new KDateTimePicker();
			pusta.Location = new Point(20, 60);
			pusta.KValue = DBNull.Value;
			panel.Controls.Add(data);
			panel.Controls.Add(pusta);
			return panel;
		}
	}
}

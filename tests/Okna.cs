using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace Tests
{
	/// <summary>Drives forms as a user would: fields by name, clicks, and answers to the modal windows they open.</summary>
	static class Okna
	{
		public static T Pole<T>(object obiekt, string nazwa)
		{
			for (Type t = obiekt.GetType(); t != null; t = t.BaseType)
			{
				FieldInfo f = t.GetField(nazwa, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
				if (f != null) return (T)f.GetValue(obiekt);
			}
			throw new ArgumentException(nazwa);
		}

		/// <summary>A click: the button takes the focus (so the field left is validated), then clicks.</summary>
		public static void Klik(object form, string przycisk)
		{
			Button b = Pole<Button>(form, przycisk);
			b.Focus();
			b.PerformClick();
		}

		/// <summary>Text of a modal window: its message label, a message box's text, else its title.</summary>
		public static string Tekst(Form okno)
		{
			Control[] lbl = okno.Controls.Find("lbKomunikat", true);
			if (lbl.Length > 0) return lbl[0].Text;
			FieldInfo msg = okno.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
			return msg != null ? (string)msg.GetValue(okno) : okno.Text;
		}

		/// <summary>Answers a file dialog with the path given; other windows with OK.</summary>
		public static DialogResult Plik(Form okno, string sciezka)
		{
			Button przycisk = okno.Controls.OfType<Button>().FirstOrDefault(b => b.Text == "Save" || b.Text == "Open");
			if (przycisk == null) return DialogResult.OK;
			// Mono's dialog falls back to the desktop folder when the last folder it used is gone, and takes no name while that one is missing.
			System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			okno.Controls.OfType<ComboBox>().First(c => c.DropDownStyle != ComboBoxStyle.DropDownList).Text = sciezka;
			przycisk.PerformClick();
			return okno.DialogResult;
		}

		/// <summary>
		/// Runs akcja; each modal window it opens is handed to odpowiedz, which fills it and gives the
		/// result that closes it. Returns the texts of the windows in the order they opened.
		/// </summary>
		public static List<string> ZOknami(Action akcja, Func<Form, DialogResult> odpowiedz)
		{
			List<string> teksty = new List<string>();
			HashSet<Form> obsluzone = new HashSet<Form>();
			using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 })
			{
				timer.Tick += (s, e) =>
				{
					foreach (Form okno in Application.OpenForms.Cast<Form>().ToList())
						if (okno.Modal && obsluzone.Add(okno))
						{
							teksty.Add(Tekst(okno));
							// Answered from the window's own queue, so that the windows the answer opens get answered too.
							okno.BeginInvoke(new Action(() =>
							{
								DialogResult wynik = odpowiedz(okno);
								if (!okno.IsDisposed) okno.DialogResult = wynik;
							}));
						}
				};
				timer.Start();
				akcja();
			}
			return teksty;
		}

		/// <summary>Answers every window with the same result.</summary>
		public static List<string> ZOknami(Action akcja, DialogResult wynik) { return ZOknami(akcja, okno => wynik); }
	}
}

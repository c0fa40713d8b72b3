namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	partial class FormGrupyUzytkownikow
	{
		/// <summary>
		/// Wymagana zmienna projektanta.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Data.DataTable dtGrupyUzytkDrzewo = new System.Data.DataTable("UZYTK_GRUPY_DRZEWO");

		/// <summary>
		/// Wyczyść wszystkie używane zasoby.
		/// </summary>
		/// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Kod generowany przez Projektanta składników

		/// <summary>
		/// Metoda wymagana do obsługi projektanta — nie należy modyfikować 
		/// jej zawartości w edytorze kodu.
		/// </summary>
		private void InitializeComponent()
		{
			this.pnPrzyciski = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski();
			this.pnPrawy = new GalleLio.Windows.Forms.KPanel();
			this.pnGlowny = new GalleLio.Windows.Forms.KPanel();
			this.pnPodTreeView = new GalleLio.Windows.Forms.KPanel();
			this.tvGrupyUzytkownikow = new GalleLio.Windows.Forms.KTreeView();
			this.pnNaglowek = new GalleLio.Windows.Forms.KPanel();
			this.cmdGrupyUzytk = new System.Data.SqlClient.SqlCommand();
			this.cmdGrupyUzytkUsun = new System.Data.SqlClient.SqlCommand();
			this.pnPrawy.SuspendLayout();
			this.pnGlowny.SuspendLayout();
			this.pnPodTreeView.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnPrzyciski
			// 
			this.pnPrzyciski.BatchCommand = null;
			this.pnPrzyciski.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPrzyciski.FormSzczegoly = null;
			this.pnPrzyciski.KluczPrawa = null;
			this.pnPrzyciski.ListCommand = null;
			this.pnPrzyciski.Location = new System.Drawing.Point(0, 0);
			this.pnPrzyciski.Name = "pnPrzyciski";
			this.pnPrzyciski.ObslugaDanych = false;
			this.pnPrzyciski.Size = new System.Drawing.Size(120, 317);
			this.pnPrzyciski.TabIndex = 0;
			// 
			// pnPrawy
			// 
			this.pnPrawy.Controls.Add(this.pnPrzyciski);
			this.pnPrawy.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnPrawy.Location = new System.Drawing.Point(320, 0);
			this.pnPrawy.Name = "pnPrawy";
			this.pnPrawy.Size = new System.Drawing.Size(120, 317);
			this.pnPrawy.TabIndex = 0;
			// 
			// pnGlowny
			// 
			this.pnGlowny.Controls.Add(this.pnPodTreeView);
			this.pnGlowny.Controls.Add(this.pnNaglowek);
			this.pnGlowny.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnGlowny.Location = new System.Drawing.Point(0, 0);
			this.pnGlowny.Name = "pnGlowny";
			this.pnGlowny.Size = new System.Drawing.Size(320, 317);
			this.pnGlowny.TabIndex = 1;
			// 
			// pnPodTreeView
			// 
			this.pnPodTreeView.Controls.Add(this.tvGrupyUzytkownikow);
			this.pnPodTreeView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPodTreeView.Location = new System.Drawing.Point(0, 13);
			this.pnPodTreeView.Name = "pnPodTreeView";
			this.pnPodTreeView.Size = new System.Drawing.Size(320, 304);
			this.pnPodTreeView.TabIndex = 1;
			// 
			// tvGrupyUzytkownikow
			// 
			this.tvGrupyUzytkownikow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(230)))));
			this.tvGrupyUzytkownikow.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tvGrupyUzytkownikow.FieldId = "ID_DRZEWA";
			this.tvGrupyUzytkownikow.FieldName = "NAZWA";
			this.tvGrupyUzytkownikow.FieldParentId = "ID_DRZEWA_PRZODKA";
			this.tvGrupyUzytkownikow.HideSelection = false;
			this.tvGrupyUzytkownikow.ImageIndex = -1;
			this.tvGrupyUzytkownikow.Location = new System.Drawing.Point(0, 0);
			this.tvGrupyUzytkownikow.Name = "tvGrupyUzytkownikow";
			this.tvGrupyUzytkownikow.SelectedImageIndex = -1;
			this.tvGrupyUzytkownikow.Size = new System.Drawing.Size(320, 304);
			this.tvGrupyUzytkownikow.TabIndex = 0;
			// 
			// pnNaglowek
			// 
			this.pnNaglowek.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnNaglowek.Location = new System.Drawing.Point(0, 0);
			this.pnNaglowek.Name = "pnNaglowek";
			this.pnNaglowek.Size = new System.Drawing.Size(320, 13);
			this.pnNaglowek.TabIndex = 0;
			// 
			// cmdGrupyUzytk
			// 
			this.cmdGrupyUzytk.CommandText = "W_UZYTK_GRUPY_DRZEWO";
			this.cmdGrupyUzytk.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdGrupyUzytk.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_UZYTK", System.Data.SqlDbType.UniqueIdentifier));
			this.cmdGrupyUzytk.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_FIRMY", System.Data.SqlDbType.UniqueIdentifier));
			this.cmdGrupyUzytk.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// cmdGrupyUzytkUsun
			// 
			this.cmdGrupyUzytkUsun.CommandText = "dbo.[W_UZYTK_GRUPY_USUN]";
			this.cmdGrupyUzytkUsun.CommandType = System.Data.CommandType.StoredProcedure;
			this.cmdGrupyUzytkUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@RETURN_VALUE", System.Data.SqlDbType.Int, 4, System.Data.ParameterDirection.ReturnValue, false, ((byte)(0)), ((byte)(0)), "", System.Data.DataRowVersion.Current, null));
			this.cmdGrupyUzytkUsun.Parameters.Add(new System.Data.SqlClient.SqlParameter("@P_ID_DRZEWA", System.Data.SqlDbType.UniqueIdentifier, 16));
			// 
			// FormGrupyUzytkownikow
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(440, 317);
			this.Controls.Add(this.pnGlowny);
			this.Controls.Add(this.pnPrawy);
			this.MinimumSize = new System.Drawing.Size(350, 210);
			this.Name = "FormGrupyUzytkownikow";
			this.Text = "Grupy użytkowników - uprawnienia do aplikacji";
			this.Load += new System.EventHandler(this.FormGrupyUzytkownikow_Load);
			this.pnPrawy.ResumeLayout(false);
			this.pnGlowny.ResumeLayout(false);
			this.pnPodTreeView.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe.PanelPrzyciski pnPrzyciski;
		private GalleLio.Windows.Forms.KPanel pnPrawy;
		private GalleLio.Windows.Forms.KPanel pnGlowny;
		private GalleLio.Windows.Forms.KPanel pnPodTreeView;
		private GalleLio.Windows.Forms.KTreeView tvGrupyUzytkownikow;
		private GalleLio.Windows.Forms.KPanel pnNaglowek;
		private System.Data.SqlClient.SqlCommand cmdGrupyUzytk;
		private System.Data.SqlClient.SqlCommand cmdGrupyUzytkUsun;
	}
}

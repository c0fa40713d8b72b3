/*
 * Shows a form for the current user's toolbar options: a docked OpcjeUzytkownika control fills the
 * window above a bottom panel with one OK button. The user's name and id come from the shared
 * Parametry instance. Options are loaded in OnLoad, and in this form they are saved only from the
 * OK handler.
 */
namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;
    using System.Data.SqlClient;
	using GalleLio.Actions;
	using GalleLio.Windows.Forms;
    using GalleLio.WzorAplikacji_NET.WParametry_NET;

	public class FormOpcjeUzytkownika : KForm
	{
		private GalleLio.Windows.Forms.KPanel pnDolny;
		private GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.OpcjeUzytkownika opcjeUzytkownika;
		private System.Windows.Forms.Button btnOk;
		private GalleLio.Actions.KActionList alOpcjeUzytkownika;
		private System.Windows.Forms.ImageList ilOpcjeUzytkownika;
		private GalleLio.Actions.KAction actOk;
		private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The same Parametry instance supplies the title text and the user id, so it must already
        /// hold these keys.
        /// </summary>
        private Parametry param = Parametry.PodlaczInstancje();
		
		public FormOpcjeUzytkownika(System.Data.SqlClient.SqlConnection conn):base(conn)
		{
			InitializeComponent();
			this.Text = "Opcje na pasku narzędzi (" + param.Odczytaj("NAZWISKO") + "  " + param.Odczytaj("IMIE") + ")";
		}

		
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormOpcjeUzytkownika));
			this.pnDolny = new GalleLio.Windows.Forms.KPanel();
			this.btnOk = new System.Windows.Forms.Button();
			this.ilOpcjeUzytkownika = new System.Windows.Forms.ImageList(this.components);
			this.opcjeUzytkownika = new GalleLio.WzorAplikacji_NET.WUprawnienia_NET.FormsUzytkowe.OpcjeUzytkownika();
			this.alOpcjeUzytkownika = new GalleLio.Actions.KActionList(this.components);
			this.actOk = new GalleLio.Actions.KAction();
			this.pnDolny.SuspendLayout();
			this.SuspendLayout();
			// 
			// pnDolny
			// 
			this.pnDolny.Controls.Add(this.btnOk);
			this.pnDolny.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnDolny.Location = new System.Drawing.Point(0, 277);
			this.pnDolny.Name = "pnDolny";
			this.pnDolny.Size = new System.Drawing.Size(464, 40);
			this.pnDolny.TabIndex = 0;
			// 
			// btnOk
			// 
			this.alOpcjeUzytkownika.SetAkcja(this.btnOk, this.actOk);
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOk.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.btnOk.ImageIndex = 0;
			this.btnOk.ImageList = this.ilOpcjeUzytkownika;
			this.btnOk.Location = new System.Drawing.Point(365, 8);
			this.btnOk.Name = "btnOk";
			this.alOpcjeUzytkownika.SetPrzypisujAtrybuty(this.btnOk, false);
			this.btnOk.Size = new System.Drawing.Size(90, 25);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "&OK";
			this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
			// 
			// ilOpcjeUzytkownika
			// 
			this.ilOpcjeUzytkownika.ImageSize = new System.Drawing.Size(16, 16);
			this.ilOpcjeUzytkownika.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilOpcjeUzytkownika.ImageStream")));
			this.ilOpcjeUzytkownika.TransparentColor = System.Drawing.Color.White;
			// 
			// opcjeUzytkownika
			// 
			this.opcjeUzytkownika.Dock = System.Windows.Forms.DockStyle.Fill;
			this.opcjeUzytkownika.Location = new System.Drawing.Point(0, 0);
			this.opcjeUzytkownika.Name = "opcjeUzytkownika";
			this.opcjeUzytkownika.Size = new System.Drawing.Size(464, 277);
			this.opcjeUzytkownika.TabIndex = 1;
			// 
			// alOpcjeUzytkownika
			// 
			this.alOpcjeUzytkownika.Akcje.AddRange(new GalleLio.Actions.KAction[] {
                                                                                   this.actOk});
			// 
			// actOk
			// 
			this.actOk.ImageIndex = 0;
			this.actOk.ImageList = this.ilOpcjeUzytkownika;
			this.actOk.Name = "actOk";
			this.actOk.Text = "Ok";
			this.actOk.AddEventToControls();
			// 
			// FormOpcjeUzytkownika
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(464, 317);
			this.Controls.Add(this.opcjeUzytkownika);
			this.Controls.Add(this.pnDolny);
			this.MinimumSize = new System.Drawing.Size(320, 255);
			this.Name = "FormOpcjeUzytkownika";
			this.pnDolny.ResumeLayout(false);
			this.ResumeLayout(false);

		}


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Runs after base.OnLoad, so the control is shown with data for the id from the shared
            // parameters.
            opcjeUzytkownika.Wyswietl(param.Odczytaj("ID_UZYTKOWNIKA").ToString(),false);
        }

        #region Zdarzenia Formy

        private void btnOk_Click(object sender, System.EventArgs e)
		{
			// Changes are written before Close, so closing the window any other way leaves them
			// unsaved.
			opcjeUzytkownika.WprowadzZmiany();
			this.Close();
		}
		#endregion
	}
}

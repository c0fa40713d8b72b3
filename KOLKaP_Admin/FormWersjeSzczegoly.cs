/*
 * A detail form built on KFormSzczegoly that edits the WARTOSC_VARCHAR column of
 * KONFIGURACJA_PERSONEL_LIST through a data binding to dsAdmin. The base class gets the dataset
 * through dsZrodloDanych. Outside add mode, saving sets the NAZWA column of the first row to
 * "WERSJA" before the base save runs.
 */
using System;
using GalleLio;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms;
using GalleLio.Windows.Forms;
using static GalleLio.Forms;
using GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe;

namespace KOLKaP_Admin
{
    /// <summary>
    /// Summary description for FormWersjeSzczegoly.
    /// </summary>
    public class FormWersjeSzczegoly : KFormSzczegoly
    {
        GalleLio.Windows.Forms.KLabel kLabel2;
        DevExpress.XtraEditors.TextEdit teWartosc;
        private DsAdmin dsAdmin;
        private System.ComponentModel.IContainer components = null;

        public FormWersjeSzczegoly()
        {
            InitializeComponent();
            // Must follow InitializeComponent, which is where dsAdmin is created.
            dsZrodloDanych = dsAdmin;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad (e);
            // The required-field colour is applied only when editing an existing record.
            if( tryb != AkcjaOtwierania.actDodaj )
                teWartosc.BackColor=GalleLio.Colors.KolorPolaWymaganego;
        }

        protected override void OnZapisz(object sender, EventArgs e)
        {
            // Rows[0] requires the table to hold at least one row. The first EndEdit commits the
            // edit made through the binding before NAZWA is overwritten, and the second EndEdit
            // commits that overwrite.
            if( tryb != AkcjaOtwierania.actDodaj )
            {
                this.dsAdmin.KONFIGURACJA_PERSONEL_LIST.Rows[0].EndEdit();
                this.dsAdmin.KONFIGURACJA_PERSONEL_LIST.Rows[0]["NAZWA"]="WERSJA";
                this.dsAdmin.KONFIGURACJA_PERSONEL_LIST.Rows[0].EndEdit();
            }
            base.OnZapisz (sender, e);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormWersjeSzczegoly));
            this.kLabel2 = new GalleLio.Windows.Forms.KLabel();
            this.dsAdmin = new KOLKaP_Admin.DsAdmin();
            this.teWartosc = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAdmin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.teWartosc.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pnDolny
            // 
            this.pnDolny.Location = new System.Drawing.Point(0, 38);
            this.pnDolny.Name = "pnDolny";
            this.pnDolny.Size = new System.Drawing.Size(248, 40);
            // 
            // actZapisz
            // 
            this.actZapisz.AddEventToControls();
            // 
            // actAnuluj
            // 
            this.actAnuluj.AddEventToControls();
            // 
            // ilSzczegoly
            // 
            this.ilSzczegoly.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilSzczegoly.ImageStream")));
            // 
            // imageList
            // 
            this.imageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList.ImageStream")));
            // 
            // kLabel2
            // 
            this.kLabel2.Location = new System.Drawing.Point(0, 7);
            this.kLabel2.Name = "kLabel2";
            this.kLabel2.Size = new System.Drawing.Size(48, 23);
            this.kLabel2.TabIndex = 2;
            this.kLabel2.Text = "Wartość";
            this.kLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dsAdmin
            // 
            this.dsAdmin.DataSetName = "DsAdmin";
            this.dsAdmin.Locale = new System.Globalization.CultureInfo("en-US");
            // 
            // teWartosc
            // 
            this.teWartosc.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right));
            this.teWartosc.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.dsAdmin, "KONFIGURACJA_PERSONEL_LIST.WARTOSC_VARCHAR"));
            this.teWartosc.EditValue = "";
            this.teWartosc.Location = new System.Drawing.Point(56, 8);
            this.teWartosc.Name = "teWartosc";
            this.teWartosc.Size = new System.Drawing.Size(184, 20);
            this.teWartosc.TabIndex = 4;
            // 
            // FormWersjeSzczegoly
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(248, 78);
            this.Controls.Add(this.teWartosc);
            this.Controls.Add(this.kLabel2);
            this.MinimumSize = new System.Drawing.Size(256, 112);
            this.Name = "FormWersjeSzczegoly";
            this.Text = "Wersja";
            this.Controls.SetChildIndex(this.kLabel2, 0);
            this.Controls.SetChildIndex(this.teWartosc, 0);
            this.Controls.SetChildIndex(this.pnDolny, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dsAdmin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.teWartosc.Properties)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}

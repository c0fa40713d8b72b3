/*
 * A DateTimePicker that can show an empty value: KValue hands out DateTime or DBNull, with a blank
 * CustomFormat as the empty look. The realDate flag and the saved format pair are shared state;
 * going empty saves the format and coming back restores it. The Format property is always backed
 * by Custom mode, with named formats mapped to fixed CustomFormat strings.
 */
namespace GalleLio.Windows.Forms
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	/// <summary>
	/// Zastąpienie dla kontrolki DateTimePicker. 
	/// 
	/// Zawiera drobne modyfikacje:
	///  * Dodatkowa właściwość KValue, zwracająca datę jako DateTime lub DBNull, gdy data nie jest ustawiona
	///  * Dodatkowo wprowadzono trzy stałe Format, umożliwiające łatwiejszy wybór formatu z listy
	/// </summary>
	[System.Drawing.ToolboxBitmap(typeof(DateTimePicker))]
	public class KDateTimePicker : System.Windows.Forms.DateTimePicker
	{
		DateTimePickerFormat oldFormat;
		string oldCustomFormat;
		
		bool realDate=true;

		[Category("Firma Przykładowa")]
		public event System.EventHandler KValueChanged;

		private System.ComponentModel.Container components = null;
		
		public KDateTimePicker()
		{
			InitializeComponent();

			// Reads the defaults through the new Format getter before switching, so these are what
			// a later restore falls back to.
			oldFormat=Format;
			oldCustomFormat=CustomFormat;

			CustomFormat="yyyy-MM-dd";
			// Set on the base because the new Format setter only rewrites CustomFormat and never
			// changes the base mode.
			base.Format=DateTimePickerFormat.Custom;
		}

		protected override bool ShowFocusCues
		{
			get {return true;}
		}


		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose(disposing);
		}


		private void InitializeComponent()
		{
		}

		/// <summary>
		/// Zawiera poprawną datę lub DBNull
		/// </summary>
		[Bindable(true)]
		[Browsable(false)]
		[Description("Właściwość zwraca bądź datę jako DateTime, bądź DBNull.")]
		public object KValue
		{
			get
			{
				if (realDate)
					return this.Value;
				else
					return DBNull.Value;
			}
			set
			{
				// Compares object references; DBNull.Value is one shared instance, so setting
				// DBNull twice in a row raises no second event.
				if (KValue!=value)
				{
					if (value is DBNull)
					{
						if (realDate) //tyle razy co dałem DBNull ile razy odebrałem
						{
							oldFormat=Format;
							oldCustomFormat=CustomFormat;
							realDate=false;
							// A single space makes the control show blank text while Value still
							// holds a date.
							CustomFormat=" ";
							Format=DateTimePickerFormat.Custom;
						}
					}
					else
						if (value is DateTime)
					{	
						this.Value=(DateTime)value;
						if (!realDate)
						{
							Format=oldFormat;
							CustomFormat=oldCustomFormat;
							realDate=true;
						}
					}
					OnKValueChanged(new EventArgs());
				}
			}
		}

		public new DateTimePickerFormat Format
		{
			get
			{
				// Maps the fixed strings back to names, e.g. CustomFormat "HH:mm:ss" reads as
				// Time; any other string reads as Custom.
				switch (CustomFormat)
				{
					case "dd MMMM yyyy":
						return DateTimePickerFormat.Long;
					case "yyyy-MM-dd":
						return DateTimePickerFormat.Short;
					case "HH:mm:ss":
						return DateTimePickerFormat.Time;
				}
				return DateTimePickerFormat.Custom;

			}
			set 
			{
				// Custom has no case, so assigning it leaves CustomFormat as it is.
				switch (value)
				{
					case DateTimePickerFormat.Long:
						CustomFormat="dd MMMM yyyy";
						ShowUpDown=false;
						break;
					case DateTimePickerFormat.Short:
						CustomFormat="yyyy-MM-dd";
						ShowUpDown=false;
						break;
					case DateTimePickerFormat.Time:
						CustomFormat="HH:mm:ss";
						ShowUpDown=true;
						break;
				}
			}
		}


		protected void OnKValueChanged(EventArgs eventargs)
		{
			if (KValueChanged!=null)
				KValueChanged(this,eventargs);
		}

		protected override void OnValueChanged(EventArgs eventargs)
		{
			base.OnValueChanged(eventargs);
			// While the control is blank, changes to Value are not reported as KValue changes.
			if (realDate)
				OnKValueChanged(eventargs);
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown(e);
			// Delete clears to DBNull; any other key on a blank control fills in the current time.
			if (e.KeyCode==Keys.Delete)
				KValue=DBNull.Value;
			else
				if (!realDate)
				KValue=DateTime.Now;
		}

		protected override void OnCloseUp(EventArgs eventargs)
		{
			// Picking a date from the dropdown with no mouse button held turns a blank control
			// back into a real date.
			if (MouseButtons==MouseButtons.None && !realDate) KValue=Value;
			base.OnCloseUp(eventargs);
		}
	}
}

using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KCheckBox.
	/// </summary>
	[ToolboxBitmap(typeof(Icons), "Icons.KCheckBox.bmp")]
	public class KCheckBox : System.Windows.Forms.CheckBox
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// By default the bound value is the string "T" when checked and "N" when unchecked, and
		/// DBNull stands for the empty state.
		/// </summary>
		private object valueChecked = "T";
		private object valueUnchecked = "N";
        /// <summary>
        /// val stays null until it is first read or set, and the Value getter sets it lazily.
        /// </summary>
        private object valueNull = DBNull.Value;
		private object val;

		#region Delegaty

		[Category("Contoso Components")]
		public event EventHandler ValueChanged ;
	
		#endregion

		#region Konstruktor

		public KCheckBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            // The foreground colour is set in code rather than by the designer, so it overrides
            // any designer default.
            ForeColor = Colors.KolorTekstuLabelka;
		}

		#endregion

		#region Metody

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

		#region Generowany kod InitializeComponent

		private void InitializeComponent()
		{
		}

		#endregion

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}

		#endregion
		
		#region Właściwości

		/// <summary>
		/// Wartość jaką preyjmuje zmienna przy zaznaczonym checkboxie
		/// </summary>
		[TypeConverter(typeof(StringConverter)), Category("Contoso Components"), Browsable(true)]
		public object ValueChecked
			{
				set{valueChecked=value;}
				get{return valueChecked;}
                }

		/// <summary>
		/// Wartość jaką przyjmuje zmienna przy nie zaznaczonym CheckBoxie
		/// </summary>
		[TypeConverter(typeof(StringConverter)), Category("Contoso Components"), Browsable(true)]
		public object ValueUnchecked
			{
				set{valueUnchecked=value;}
				get{return valueUnchecked;}
		}

		/// <summary>
		/// Wartość jaką przyjmuje zmienna jezeli CheckBox będzie miał wartość Null
		/// </summary>
		[TypeConverter(typeof(StringConverter)), Category("Contoso Components"), Browsable(true)]
		public object ValueNull
			{
				set{valueNull=value;}
				get{return valueNull;}
		}

		/// <summary>
		/// Właściwość określąjaca wartość CheckBoxa
		/// </summary>
		[TypeConverter(typeof(StringConverter)), Browsable(false), Category("Contoso Components"), Bindable(true)]
		public object Value
		{
			get{
				// The first read sets a default and raises ValueChanged, so a data-binding read
				// can fire the event. The default is DBNull when ThreeState is on and
				// ValueUnchecked otherwise.
				if(val==null)
					if(ThreeState)
					{
						val=DBNull.Value;
						this.OnValueChanged(new EventArgs());
					}
					else
					{
						val=ValueUnchecked;
						this.OnValueChanged(new EventArgs());
					}
				return val;
			}
			set{
				// This is a reference comparison on objects, so boxed values or different string
				// instances that are equal still pass and raise ValueChanged again.
				if(val!=value)
				{
					// A value that matches none of the configured values
					// is not stored, yet ValueChanged still fires.
					if(object.Equals(value, ValueUnchecked))
					{
						this.CheckState = CheckState.Unchecked;
						val=value;
					}
					else
						if(object.Equals(value, ValueChecked))
					{
						this.CheckState = CheckState.Checked;
						val=value;
					}
						else
						if(object.Equals(value, ValueNull) && ThreeState)
					{
						this.CheckState = CheckState.Indeterminate;
						val=value;
					}
						else
						if(object.Equals(value, ValueNull) && !ThreeState)
					{
						// Without three-state support, the empty value is mapped to unchecked and
						// ValueUnchecked is stored instead of the empty value.
						this.CheckState = CheckState.Unchecked;
						val=ValueUnchecked;
					}
					this.OnValueChanged(new EventArgs());
				}
			}
		}
		protected override void OnCheckedChanged(EventArgs e)
		{
			// Checked is also true for Indeterminate, so that state is tested first and
			// mapped to ValueNull.
			if(CheckState==CheckState.Indeterminate)
				Value=ValueNull;
			else
			if(Checked)
				Value=ValueChecked;
			else
				Value=ValueUnchecked;
			base.OnCheckedChanged (e);
		}

		protected override void OnCheckStateChanged(EventArgs e)
		{
			if(CheckState==CheckState.Checked)
				Value=ValueChecked;
			else
				if(CheckState==CheckState.Unchecked)
				Value=ValueUnchecked;
			else
					if(CheckState==CheckState.Indeterminate)
				Value=ValueNull;
			base.OnCheckStateChanged (e);
		}
		#endregion

		protected virtual void OnValueChanged(EventArgs e)
		{
			if (ValueChanged != null)
                ValueChanged(this, e);
		}
  
	}
}

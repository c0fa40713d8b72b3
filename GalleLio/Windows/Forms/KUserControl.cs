using System;
using System.ComponentModel;
using System.Windows.Forms;
 
namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Description of KUserControl.
	/// </summary>
	public class KUserControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// The binding logic is the same as in KTreeView, but here subclasses hook events through
		/// the virtual Add and Remove methods.
		/// </summary>
		private object dataSource = null;
		private string dataMember = "";
		private CurrencyManager listManager = null;
		/// <summary>
		/// Guards against Bind being entered again when Position is set inside it.
		/// </summary>
		private bool binding = false;

		/// <summary>
		/// Event raised when the DataSource property changes
		/// </summary>
		[Category("Fabrikam Software")]
		public event EventHandler DataSourceChanged;
		/// <summary>
		/// Event raised when the DataMember property changes
		/// </summary>
		[Category("Fabrikam Software")]
		public event EventHandler DataMemberChanged;
        
		/// <summary>
		/// Konstructor KUserControl 
		/// </summary>
		public KUserControl()
		{
		}

		/// <summary>
		/// The source of data dataset
		/// </summary>
		[Category("Fabrikam Software")]
		[DefaultValue(null)]
		[RefreshProperties(RefreshProperties.Repaint)]
		[Description("Źródło danych")]
		[TypeConverter("System.Windows.Forms.Design.DataSourceConverter, System.Design")]
		public object DataSource
		{
			get 
			{
				return dataSource;
			}
			set 
			{
				if (value!= null && !(value is System.Collections.IList) && !(value is System.ComponentModel.IListSource))
				{
					throw new Exception("Bad DataSource For Complex Binding");
				}
				if (dataSource == value)
				{
					return;
				}
				if (value == null) 
				{
					Bind(null, dataMember);
					// The DataMember setter raises DataMemberChanged when the member was not empty.
					// DataSourceChanged is raised only when a non-null source is set.
					DataMember = "";
				}
				else
				{
					CheckDataMember(value);
					Bind(value, dataMember);
					// Raised after Bind, so handlers already see the new listManager.
					OnDataSourceChanged(new EventArgs() );
				}
			}
		}
		/// <summary>
		/// The source of datatable
		/// </summary>
		[Category("Fabrikam Software")]
		[DefaultValue("")]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public string DataMember
		{
			get 
			{
				return dataMember;
			}
			set 
			{
				if (value == null) value = "";
				if (dataMember != value)
				{
					Bind(dataSource, value);
					// Raised after the rebind, but also when the rebind was skipped because a Bind
					// was already running.
					OnDataMemberChanged(new EventArgs() );
				}
			}
		}

		private void Bind(object newDataSource, string newDataMember)
		{
			if (binding) return;
			binding = true;
			try
			{	
				if (listManager != null)
				{
					RemoveListManagerEvents();
				}
				if (newDataSource != null && this.BindingContext != null)
				{
					this.listManager = (CurrencyManager) this.BindingContext[newDataSource, newDataMember];
				}
				else 
				{
					listManager = null;
				}
				dataSource = newDataSource;
				dataMember = newDataMember;
				if (listManager != null)
				{
					AddListManagerEvents();
					// An empty or freshly bound list reports -1. Moving to 0 makes the first row
					// current.
					if (listManager.Position == -1) 
					{
						listManager.Position = 0;
					}
				}
			}
			finally
			{
				binding = false;
			}
		}

		private void CheckDataMember(object newDataSource)
		{
			if (dataMember != "" && this.BindingContext != null)
			{
				try
				{
					// The probe only checks that the member exists on the new source, and a
					// failure resets DataMember to empty.
					BindingManagerBase test = this.BindingContext[newDataSource, dataMember];
				}	
				catch
				{
					dataMember = "";
				}
			}

		}

		/// <summary>
		/// Zdarzenie OnBindingContextChanged
		/// </summary>
		/// <param name="e"></param>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			// A new BindingContext yields a different CurrencyManager, so the subscriptions are
			// moved over by rebinding.
			if (dataSource != null)
			{
				Bind(dataSource, dataMember);
			}
			base.OnBindingContextChanged (e);
		}

		/// <summary>
		/// Virtual methods for connection the protected members
		/// </summary>
		protected virtual void AddListManagerEvents() 
		{
		}

		/// <summary>
		/// Called before listManager is replaced, while it still refers to the old manager.
		/// </summary>
		protected virtual void RemoveListManagerEvents() 
		{
		}

		protected virtual void OnDataSourceChanged(EventArgs e)
		{
			if (DataSourceChanged != null)
				DataSourceChanged(this,e);
		}

		protected virtual void OnDataMemberChanged(EventArgs e)
		{
			if (DataMemberChanged != null)
				DataMemberChanged(this,e);
		}
	}
}

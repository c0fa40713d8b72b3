using System;
using System.Collections;
using System.ComponentModel;
using System.Data; 
using System.Drawing;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	[ToolboxBitmap(typeof(GalleLio.Icons), "Icons.KTreeView.bmp")]
	public class KTreeView : TreeView
	{
		/// <summary>
		/// Maps Id to TreeItem. It is null until SetItems runs, so AddItem, RemoveItem and FindItem
		/// throw before the first BuildTree.
		/// </summary>
		private Hashtable treeItemsById;
		private string fieldId;
		private string fieldParentId;
		private string fieldName;
		/// <summary>
		/// Created once in the constructor so that the same delegate instance can be removed from
		/// the old CurrencyManager during a rebind.
		/// </summary>
		private event EventHandler positionChangedHandler;
		[Category("Fabrikam Software")]
		public event ListChangedEventHandler listChanged;
		private System.ComponentModel.Container components = null;
		private object dataSource = null;
		private string dataMember = "";
		private System.Windows.Forms.CurrencyManager listManager = null;
		/// <summary>
		/// Reentrancy guard. Setting Position inside Bind can raise events that reach Bind again,
		/// and this flag makes those nested calls return at once.
		/// </summary>
		private bool binding = false;

		/// <summary>
		/// Konstruktor kontrolki
		/// </summary>
		public KTreeView()
		{
			InitializeComponent();
			positionChangedHandler = new EventHandler(DataSource_PositionChanged);
			listChanged = new ListChangedEventHandler(DataSource_ListChanged);
			this.BackColor = Colors.KolorTlaGrida;
		}

		/// <summary>
		/// Czyszczenie zasobów
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		#region Designer generated code
		/// <summary>
		/// Inicjacja
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion

		/// <summary>
		/// Rysowanie kontrolki
		/// </summary>
		/// <param name="pe"></param>
		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint (pe);
		}
		/// <summary>
		/// Tablica itemów sluzaca do wyszukiwania
		/// </summary>
		public System.Collections.Hashtable TreeItemsById
		{
			get{return treeItemsById;}
		}
		/// <summary>
		/// Źródło danych (jak dominuje FieldId nad mozliwoscia uzycia DataMember)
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
				// Complex binding needs a list. Only IList or IListSource sources are accepted,
				// and null unbinds.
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
					dataSource = null;
					// Calling Bind with a null source releases the current CurrencyManager.
					Bind(null, "");
				}
				else
				{
					// Clears a stale DataMember that the new source does not contain before
					// binding, so the BindingContext lookup does not throw.
					CheckDataMember(value);
					Bind(value, dataMember);
				}
			}
		}
		/// <summary>
		/// DataMember (jak dominuje FieldId nad mozliwoscia uzycia DataMember)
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
				}
			}
		}

		/// <summary>
		/// listManager
		/// </summary>
		[Browsable(false)]
		public System.Windows.Forms.CurrencyManager ListManager
		{
			get{return listManager;}
		}
		private void Bind(object newDataSource, string newDataMember)
		{
			if (binding) return;
			binding = true;
			try
			{	
				if (this.listManager != null)
				{
					RemoveListManagerEvents();
				}
				if (newDataSource != null && this.BindingContext != null)
				{
					// The BindingContext hands back the same CurrencyManager to every control that
					// binds to this source and member, so position changes are shared with them.
					this.listManager = (CurrencyManager) this.BindingContext[newDataSource, newDataMember];
				}
				else 
				{
					this.listManager = null;
				}
				this.dataSource = newDataSource;
				this.dataMember = newDataMember;
				if (this.listManager != null)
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
			// Lookup by indexer is used only as a probe, and any exception means the member is not
			// valid for the new source.
			if (this.dataMember != "" && this.BindingContext != null)
			{
				try
				{
					BindingManagerBase test = this.BindingContext[newDataSource, this.dataMember];
				}	
				catch
				{
					this.dataMember = "";
				}
			}

		}

		/// <summary>
		/// A new BindingContext gives a different CurrencyManager for the same source, so the
		/// events are moved over to it by rebinding.
		/// </summary>
		protected override void OnBindingContextChanged(EventArgs e)
		{
			if (dataSource != null)
			{
				Bind(dataSource, dataMember);
			}
			base.OnBindingContextChanged (e);
		}

		private void AddListManagerEvents() 
		{
			listManager.PositionChanged += positionChangedHandler;
			if (listManager.List is IBindingList) 
			{
				((IBindingList) listManager.List).ListChanged += listChanged;
			}
		}

		private void RemoveListManagerEvents() 
		{
			listManager.PositionChanged -= positionChangedHandler;
			if (listManager.List is IBindingList) 
			{
				((IBindingList) listManager.List).ListChanged -= listChanged;
			}
		}

		//Wlasnosci
		/// <summary>
		/// Nazwa pola zawierającego identyfikator rekordu
		/// </summary>
		[Category("Fabrikam Software")]
		[DefaultValue(null)]
		[Bindable(true)]
		[Description("Nazwa pola zawierającego identyfikator rekordu")]
		[TypeConverter("System.Windows.Forms.Design.DataFieldConverter, System.Design")]
		[Editor("System.Windows.Forms.Design.DataMemberFieldEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public string FieldId
		{
			get{return fieldId;}
			set{fieldId = value;}
		}
		/// <summary>
		/// Nazwa pola zawierającego identyfikator rekordu będącego przodkiem dla rekordu
		/// </summary>
		[Category("Fabrikam Software")]
		[Description("Nazwa pola zawierającego identyfikator rekordu będącego przodkiem dla rekordu")]
		public string FieldParentId
		{
			get{return fieldParentId;}
			set{fieldParentId = value;}
		}
		/// <summary>
		/// Nazwa pola zawierającego nazwę wyświetlaną w TreeView
		/// </summary>
		[Category("Fabrikam Software")]
		[Description("Nazwa pola zawierającego nazwę wyświetlaną w TreeView")]
		public string FieldName
		{
			get{return fieldName;}
			set{fieldName = value;}
		}

		/// <summary>
		/// The whole tree is rebuilt from the current list. Existing nodes and the Id map are
		/// thrown away.
		/// </summary>
		public void BuildTree()
		{
			ClearTree();
			BuildInternal();
		}

		/// <summary>
		/// Czyszczenie drzewa
		/// </summary>
		public void ClearTree()
		{
			if (treeItemsById != null) treeItemsById.Clear();
			if (Nodes != null) Nodes.Clear();
		}

		/// <summary>
		/// Dodawanie węzła
		/// </summary>
		/// <param name="item">Dodawany węzeł</param>
		public TreeNode AddItem(TreeItem item)
		{
			// When the Id is already present, the node stored under it is returned and the new
			// item is dropped.
			if (treeItemsById.ContainsKey(item.Id)) 
				return (TreeNode) treeItemsById[item.Id];
			else
			{
				treeItemsById.Add(item.Id, item);
				if (!Nodes.Contains(item)) BuildTreeAddItem(item);
				return item;
			}
		}

		/// <summary>
		/// Usuwanie węzła
		/// </summary>
		/// <param name="id">Identyfikator do usunięcia węzla</param>
		/// <returns>Czy węzeł został usunięty</returns>
		public bool RemoveItem(string id)
		{
			if (treeItemsById.ContainsKey(id))
			{
				// Nodes.Remove only acts on the top-level collection, so a node that sits under a
				// parent is removed from the map but not from the tree.
				Nodes.Remove((TreeNode) treeItemsById[id]);
				treeItemsById.Remove(id);
				return true;
			}
			else return false;
		}

		/// <summary>
		/// Metoda tworząca strukturę przypisanych i przygotowanych węzłów do kontrolki TreeView
		/// </summary>
		private void BuildInternal()
		{
			if (listManager != null && listManager.List != null)
			{
				SetItems();
				// Items are placed in Hashtable order. A child enumerated before its parent is not
				// yet in Nodes, but it is still attached under the parent, because the lookup goes
				// to the map and not to the tree.
				foreach (TreeItem item in treeItemsById.Values)
				{
					if (!Nodes.Contains(item)) BuildTreeAddItem(item);
				}
			}
		}

		/// <summary>
		/// Dodaje nowy węzeł do struktury robiąc przypisanie do przodka
		/// </summary>
		/// <param name="item">Dodawany nowy węzeł</param>
		private void BuildTreeAddItem(TreeItem item)
		{
			// An empty ParentId or one not found in the map makes the item a root. Orphans show at
			// the top level and are never dropped.
			if (item.ParentId == null ||  item.ParentId.ToString() == "") 
				Nodes.Add(item);
			else
				if (!treeItemsById.Contains(item.ParentId)) 
					Nodes.Add(item);
				else
				{
					TreeItem parent = (TreeItem) treeItemsById[item.ParentId];
					parent.Nodes.Add(item);
				}
		}

		/// <summary>
		/// Metoda szukająca konkretnego węzła w strukturze
		/// </summary>
		/// <param name="id">Identyfikator węzła</param>
		/// <returns>Zwraca element typu TreeItem, a null w przypadku nie znaleźienia węzła</returns>
		public TreeItem FindItem(string id)
		{
			return (TreeItem) treeItemsById[id];
		}
			
		/// <summary>
		/// Metoda obsługująca kliknięcie myszką na węzel TreeView
		/// </summary>
		/// <param name="e"></param>
		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			TreeItem item = e.Node as TreeItem;
			// The Position check avoids a loop: setting Position raises PositionChanged, which
			// sets SelectedNode back to this same node.
			if (item != null && listManager != null && listManager.Position != item.Position) listManager.Position = item.Position;
			base.OnAfterSelect (e);
		}

		/// <summary>
		/// Metoda obsługująca zdarzenie gdy źródło danych zmienia pozycje
		/// </summary>
		/// <param name="sender">Source of the event.</param>
		/// <param name="e">Dane zdarzenia.</param>
		private void DataSource_PositionChanged(object sender, System.EventArgs e)
		{
			if (treeItemsById == null) return;
			foreach (object obj in treeItemsById.Values)
			{
				// Every item is scanned without stopping early. If several items share one
				// position, the last one found ends up selected.
				if ((obj as TreeItem).Position == listManager.Position) SelectedNode = obj as TreeItem;
			}
		}
		/// <summary>
		/// Metoda reaguje gdy zmieni się lista w źródle danych
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void DataSource_ListChanged(object sender, ListChangedEventArgs e)
		{
			if (e.ListChangedType == ListChangedType.Reset)
			{
				
			}
		}

		/// <summary>
		/// Metoda pobierajaca z zrodla danych elementy dodawane do tablicy mieszajacej
		/// </summary>
		private void SetItems()
		{
			System.Collections.IList list = listManager.List;
			// The Hashtable is sized to the list count. Two rows with the same Id make Add throw,
			// and the build stops.
			treeItemsById = new System.Collections.Hashtable(list.Count);
			for (int i = 0; i < listManager.Count; i++)
			{
				TreeItem treeItem = new TreeItem();
				if (list[i] is DataRowView)
				{
					DataRowView item = list[i] as DataRowView;
					treeItem.Id = item[fieldId].ToString();
					treeItem.ParentId = item[FieldParentId].ToString();
					treeItem.Name = item[FieldName].ToString();
				}
				else
				{
					object tmp;
					// Non-DataRowView rows are read by reflection. If a field name is not a public
					// property, GetProperty returns null and GetValue throws.
					tmp = list[i].GetType().GetProperty(fieldId).GetValue(list[i], null);
					treeItem.Id = tmp == null? string.Empty:tmp.ToString();
					tmp = list[i].GetType().GetProperty(fieldParentId).GetValue(list[i], null);
					treeItem.ParentId =  tmp == null? string.Empty:tmp.ToString();
					tmp = list[i].GetType().GetProperty(fieldName).GetValue(list[i], null);
					treeItem.Name = tmp == null? string.Empty:tmp.ToString();
				}
				// The row index is kept so that selecting a node moves the CurrencyManager to the
				// same row.
				treeItem.Position = i;
				treeItemsById.Add(treeItem.Id, treeItem);
			}
		}

		/// <summary>
		/// Metoda sortująca alfabetycznie węzły według ich nazwy, przez wykorzystanie TreeItemComparer
		/// </summary>
		/// <param name="items">Kolekcja węzłów</param>
		public void SortByName(TreeNodeCollection items)
		{
			System.Collections.IComparer textOrder = new TreeItemComparer();
			// The nodes are copied out, cleared and then re-added, because the collection itself
			// cannot be sorted in place.
			TreeNode[] sortItems = new TreeNode[items.Count];
			items.CopyTo(sortItems, 0);
			items.Clear();
			System.Array.Sort(sortItems, textOrder);
			items.AddRange(sortItems);
			// Recursion sorts every level. The cast throws if a plain TreeNode sits in the
			// collection.
			foreach (TreeItem item in items) SortByName(item.Nodes);
		}

		/// <summary>
		/// Metoda sortująca alfabetycznie węzły według ich nazwy, przez wykorzystanie TreeItemComparer
		/// </summary>
		public void SortByName()
		{
			SortByName(Nodes);
		}
		/// <summary>
		/// Tworzenie kontrolki
		/// </summary>
		protected override void OnCreateControl()
		{
			base.OnCreateControl ();
			Message msg = new Message();
			msg.HWnd = Handle;
			// The control is told to use common controls version 5 behaviour through its default
			// window procedure.
			msg.Msg = 0x2007; // CCM_SETVERSION
			msg.WParam = new IntPtr(5);
			DefWndProc(ref msg);
		}
	}

	/// <summary>
	/// Element drzewa TreeView przechowujący dane na temat swojego rodzica oraz dodatkowych danych
	/// </summary>
	public class TreeItem :  System.Windows.Forms.TreeNode
	{
		private string id;
		private string parentId;
		private object userData = null;
		/// <summary>
		/// Position is the index in the bound list at the time of the last build, and it goes stale
		/// when the list changes.
		/// </summary>
		private int position = 0;

		/// <summary>
		/// Konstruktor TreeItem
		/// </summary>
		public TreeItem()
		{
			id = "";
			parentId = "";
			userData = null;
		}

		/// <summary>
		/// właściwość przechowujący identyfikator węzła
		/// </summary>
		public string Id
		{
			get { return id; }
			set { id = value; }
		}

		/// <summary>
		/// właściwość przechowujący identyfikator węzła-rodzica
		/// </summary>
		public string ParentId
		{
			get { return parentId; }
			set { parentId = value; }
		}
		/// <summary>
		/// właściwość przechowujący nazwę węzła
		/// </summary>
		public string Name
		{
			// Name is an alias for Text, so renaming a node changes the text that is shown and the
			// sort key.
			get	{return Text; }
			set	{Text = value; }
		}

		/// <summary>
		/// właściwość przechowujący pozycję węzła w źródle danych
		/// </summary>
		public int Position
		{
			get { return position; }
			set { position = value; }
		}

		/// <summary>
		/// Metoda pobierająca pole danych
		/// </summary>
		/// <returns></returns>
		public object GetUserData()
		{
			return userData;
		}

		/// <summary>
		/// Metoda ustawiająca dane
		/// </summary>
		/// <param name="dane"></param>
		public void SetUserData(object dane)
		{
			userData = dane;
		}
	}

	public class TreeItemComparer : System.Collections.IComparer
	{
		int System.Collections.IComparer.Compare(object x, object y) 
		{
			// Comparing y with x and negating gives ascending, case-insensitive order. For
			// example, "apple" comes before "Banana".
			return 
				new System.Collections.CaseInsensitiveComparer().Compare((y as TreeItem).Name, (x as TreeItem).Name) * -1;
		}
	}
}

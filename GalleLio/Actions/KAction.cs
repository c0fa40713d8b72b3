/*
 * Links Windows Forms and DevExpress controls to shared actions. A KActionList extender gives each
 * supported component an Akcja and a PrzypisujAtrybuty property in the designer. Each KAction
 * keeps its linked components in a KComponentsCollection, each with a flag. Adding a component to
 * that collection hooks the action's OnExecute handlers onto the control's Execute, CheckedChanged
 * or Click event, and removing it unhooks them. Changing Text, the image, Enabled or Visible on an
 * action copies those values to every component whose flag is true. KActionEditor lists a list's
 * actions in a drop-down, and KActionCodeDomSerializer appends an AddEventToControls call to each
 * action's generated code.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.CodeDom;
using System.Collections;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using DevExpress.XtraEditors;

namespace GalleLio.Actions
{
	#region Komponenty pomocnicze 

	/// <summary>
	/// Klasa wspomagajaca przechowywanie komponentów powi¹zanych z dan¹ akcj¹.
	/// </summary>
	public class KComponentsCollection : DictionaryBase 
	{
		public KComponentsCollection() {}
		#region Zdarzenia
			/// <summary>
			/// Raised after Add has stored a new key; KAction uses it to rewire OnExecute to all
			/// its linked controls.
			/// </summary>
			public event EventHandler AfterInsert;
			/// <summary>
			/// Raised while the key is still stored, just before it is taken out; Remove triggers
			/// it, Clear does not.
			/// </summary>
			public event ComponentEventHandler BeforeRemove;
		#endregion
		#region Akcesory

		/// <summary>
		/// The value is the flag that says whether the action copies its attributes to this
		/// component. The key must be present: a missing key reads as null and the unboxing cast
		/// throws. Setting goes through DictionaryBase's OnSet path, so a key added this way raises
		/// neither AfterInsert nor BeforeRemove.
		/// </summary>
		public bool this[Component key] 
		{
			get 
			{
				return (bool)Dictionary[key];
			}
			set 
			{
				Dictionary[key] = value;
			}
		}
		public ICollection Keys
		{
			get{return Dictionary.Keys;}
		}
		public ICollection Values
		{
			get{return Dictionary.Values; }
		}
		#endregion
		#region Metody

		/// <summary>
		/// Throws ArgumentException if the component is already a key, as the underlying Hashtable
		/// does; on success AfterInsert follows.
		/// </summary>
		public void Add(Component key, bool value)
		{
			Dictionary.Add(key, value);
		}

		public bool Contains(Component key)
		{
			return Dictionary.Contains(key);
		}
		/// <summary>
		/// Does nothing and raises no event when the key is absent; SetAkcja relies on this when it
		/// clears a component from every action.
		/// </summary>
		public void Remove(Component key)
		{
			Dictionary.Remove(key);
		}
		/// <summary>
		/// DictionaryBase calls this before the entry is removed, so BeforeRemove handlers can
		/// still look up the link.
		/// </summary>
		protected override void OnRemove(object key, object value)
		{
			base.OnRemove(key, value);

			if(BeforeRemove!=null)
				BeforeRemove(this, new ComponentEventArgs((IComponent)key));
		}
		protected override void OnInsertComplete(object key, object value)
		{
			base.OnInsertComplete (key, value);

			if(AfterInsert!=null)
			{
				EventArgs e = new EventArgs();
				AfterInsert(this, e);
			}
		}
		#endregion

	}

	#endregion
	#region Edytor i Designer

	/// <summary>
	/// Klasa udostemniaj¹ca combo box a w nim listê akcji dostepnych na komponencie ActionList
	/// </summary>
	public class KActionEditor : UITypeEditor
	{
		#region Zmienne prywatne
			/// <summary>
			/// Set in EditValue and read by ValueChanged to close the drop-down.
			/// </summary>
			private IWindowsFormsEditorService edSvc = null;
		#endregion
		#region Metody 
		public KActionEditor(){}

			/// <summary>
			/// A drop-down is offered only when there is an instance being edited; otherwise the
			/// base style applies.
			/// </summary>
			public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
			{
				if(context!=null && context.Instance!=null)
					return UITypeEditorEditStyle.DropDown;
				else
					return base.GetEditStyle(context);
			}
			/// <summary>
			/// Returns the action picked in the list, or the incoming value when nothing is picked
			/// or the context, provider or editor service is missing.
			/// </summary>
			public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
			{
				// Check that the context and provider information are valid
				if (context != null && context.Instance != null && provider != null)
				{

					this.edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
					if (this.edSvc != null)
					{
						// Create a 'container' to display
						ListBox lst = new ListBox();
						// Any change of selection closes the drop-down at once, so a single click
						// picks an action.
						lst.SelectedValueChanged += new EventHandler(ValueChanged);
						lst.BorderStyle = BorderStyle.FixedSingle;
						lst.Width=200;
						// Sorting orders the actions by their ToString text, not by their order in
						// Akcje.
						lst.Sorted = true;
						// The third space-separated word of the property's display name is used as
						// a component name in the designer container. For an extender property
						// shown as "Akcja on kActionList1", that word is the name of the providing
						// list.
						string s = context.PropertyDescriptor.DisplayName;

						string[] nazwy ;
						nazwy = s.Split(' ');

						KActionList al =context.Container.Components[nazwy[2]] as KActionList;

						for(int i=0;i<al.Akcje.Count;i++)
						{
							lst.Items.Add(al.Akcje[i]);
						}
						
						// And drop it down
						this.edSvc.DropDownControl(lst);

						// Once the user has made a selection, get the new value; closed without
						// one, the drop-down keeps the action that was there.
						if (lst.SelectedItem != null)
							value = lst.SelectedItem;
					} 
				} 
				return value;
			}
			// The ValueChanged event handler....
			private void ValueChanged(object sender, EventArgs e)
			{
				// Close the drop down control
				if (this.edSvc != null)
				{
					this.edSvc.CloseDropDown();
				} 
			}
		#endregion
	}

	/// <summary>
	/// Komponent steruj¹cy akcjami - pod nim powinny si ówszystkie akcje w aplikacji 
	/// </summary>
	[ProvideProperty("Akcja", typeof(System.ComponentModel.Component))]
	[ProvideProperty("PrzypisujAtrybuty", typeof(System.ComponentModel.Component))]
	[ToolboxBitmap(typeof(GalleLio.Icons), "Icons.KActionList.bmp")]
	public class KActionList : System.ComponentModel.Component ,IExtenderProvider
	{
		#region Zmienne prywatne
			/// <summary>
			/// The actions this list offers. GetAkcja searches only this collection, while SetAkcja
			/// also reaches into every other KActionList in the container.
			/// </summary>
			private KActionCollection akcje;
			private System.ComponentModel.Container components = null;
		#endregion
		#region Metody

		/// <summary>
		/// Registers the list in the given container before creating the action collection.
		/// </summary>
		public KActionList(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
			akcje=new KActionCollection();
		}

		public KActionList()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
			akcje=new KActionCollection();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Each action is disposed and the collection cleared before the base component is
			// disposed, whatever the value of disposing.
			if(akcje!=null)
			{
				foreach (KAction akcja in akcje)
				{
					akcja.Dispose();
				}
				akcje.Clear();
			}
			base.Dispose( disposing );
		}


		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
		#endregion
		#region Akcesory	
		/// <summary>
		/// Content visibility makes the designer serialize the actions as items of this collection
		/// instead of assigning the property. The setter replaces the collection without disposing
		/// the old actions.
		/// </summary>
		[Category("Akcje"),
		#region ATRYBUTY KODOWANIA
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content),

			Editor(typeof(System.ComponentModel.Design.CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]		
		#endregion
		public KActionCollection Akcje
		{
			get {return akcje;}
			set{akcje=value;}
		}

		#endregion
		#region Implementacja ExtenderProvider

		/// <summary>
		/// The designer shows Akcja and PrzypisujAtrybuty only on MenuItem, Button, CheckBox,
		/// SimpleButton or IKActionControl targets.
		/// </summary>
		bool IExtenderProvider.CanExtend(object target)
		{
			if( target is MenuItem || 
				target is Button   || 
				target is CheckBox || 
				target is SimpleButton ||
				target is IKActionControl)
				return true;
			else
				return false;
		}
		/// <summary>
		/// Reads the copy-attributes flag from the action that holds the component, or returns
		/// false when no action is linked.
		/// </summary>
		[Category("Akcje"), Browsable(true)]
		public bool GetPrzypisujAtrybuty(Component component)
		{
			if(GetAkcja(component)!=null)
				return GetAkcja(component).Components[component];
			else
				return false;
		}
		/// <summary>
		/// Stores the flag and immediately pushes the action's attributes to its flagged
		/// components; the call is ignored when the component has no action.
		/// </summary>
		[RefreshProperties(RefreshProperties.Repaint)]
		public void SetPrzypisujAtrybuty(Component  component, bool value)
		{
			if(GetAkcja(component)!=null)
			{
				GetAkcja(component).Components[component]=value;
				GetAkcja(component).PrzypiszAtrybuty();
			}
		}
		
		#endregion
		#region Implementacja ExtendetControl

		/// <summary>
		/// A linear search over this list's actions that returns the first one whose link table has
		/// the component, or null.
		/// </summary>
		[Category("Akcje"), Browsable(true)]
		[Editor(typeof(KActionEditor), typeof(UITypeEditor))]
		public KAction GetAkcja(Component component)
		{
			for(int i=0;i< akcje.Count;i++)
			{
				if(akcje[i].Components.Contains(component))
					return akcje[i];
			}
			return null;
		}

		[Category("Akcje"), 
			
		DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
			Browsable(true),
		Editor(typeof(KActionEditor), typeof(UITypeEditor))]
		public void SetAkcja(Component component, KAction value)
		{
			// A component belongs to at most one action. It is first removed from every action of
			// every KActionList in the same container. That removal raises BeforeRemove and
			// unhooks the old action's handlers, and a null value stops here, leaving the
			// component unlinked.
			if(this.Container.Components!=null)
			{
				for (int i=0; i<this.Container.Components.Count;i++)
				{
					if(this.Container.Components[i] is KActionList)
					{
						for(int j=0; j<(this.Container.Components[i] as KActionList).Akcje.Count; j++)
						{
							(this.Container.Components[i] as KActionList).Akcje[j].Components.Remove(component);
						}
					}
				}
			}
			
			// The component is added with its flag false, which raises AfterInsert and hooks the
			// new action's OnExecute. No attributes are copied until PrzypisujAtrybuty is turned
			// on.
			if(value!=null)
				value.Components.Add(component, false);
		}

		#endregion
	}

	/// <summary>
	/// Klas przechowujaca liste akcji
	/// </summary>
	public class KActionCollection : System.Collections.CollectionBase
	{
		#region Metody

		public KActionCollection(){}

		/// <summary>
		/// Add, Remove and AddRange write straight to InnerList. CollectionBase's OnInsert and
		/// OnRemove hooks, including the override below, therefore run only for changes made
		/// through the IList interface.
		/// </summary>
		public KAction Add(KAction act )
		{
			this.InnerList.Add(act); 
			return act;
		}
		/// <summary>
		/// Removing an action that is not in the list does nothing.
		/// </summary>
		public void Remove(KAction act) 
		{
			this.InnerList.Remove(act); 
		}

		public bool Contains(KAction act)
		{
			return InnerList.Contains(act);
		}

		public void AddRange(KAction[] act)
		{
			this.InnerList.AddRange(act);
		}
		/// <summary>
		/// Returns a snapshot array; later changes to the collection do not appear in it.
		/// </summary>
		public KAction[] GetValues()
		{
			KAction[] results;

			results = new KAction[InnerList.Count];
			InnerList.CopyTo(0, results,0, InnerList.Count);
			return results;
		}

		protected override void OnInsert(int index, object value)
		{
			base.OnInsert (index, value);
		}

		#endregion

		#region Akcesory

		// Indexer
		public KAction this[int i] 
		{
			// Throws ArgumentOutOfRangeException for an index outside 0 to Count-1.
			get { return (KAction)InnerList[i];}
			set { InnerList[i] = value; }
		}
		#endregion
	}
	/// <summary>
	/// U¿ycie atrybutu System.ComponentModel.DesignTimeVisible  Okresla czy KAction bedzie widoczny na formatce czy nie. Domyslnie ustawione na false
	/// Ozn: Dodanie atrybutu powoduje, ze  add to tablicy Akcje powoduje automatycznego dodania komponentu na formatkê.
	/// </summary>
	/// 
	#region komponenty pomocnicze
	public class KActionEventArgs : EventArgs
	{
		public KActionEventArgs(){}
	}
	#endregion

	// ToolboxItem(false) keeps the class off the toolbox and DesignTimeVisible(false) keeps it out
	// of the component tray. The serializer attribute sends its code generation through
	// KActionCodeDomSerializer.
	[ToolboxItem(false)]

	#region Atrybuty kodowania

	[DesignerSerializerAttribute(typeof(KActionCodeDomSerializer),typeof(CodeDomSerializer))] 
	[DesignTimeVisible(false)]
	#endregion
	public class KAction:System.ComponentModel.Component
	{
		#region Zmienne
			/// <summary>
			/// The link table: each key is a linked component, and its value says whether
			/// attributes are copied to it. Its insert and remove events drive the handler wiring.
			/// </summary>
			private KComponentsCollection components; 
			private string name;
			private ImageList imageList;
			private int imageIndex;
			private string text;
			private bool enabled;
			private bool visible;
		#endregion
		#region Zdarzenia

		/// <summary>
		/// W czasie projektowania pod tym zdarzeniem zostana pokazane tylko akcje
		/// zdefiniwoane w komponencie ActionList. W trakcie dzia³ania mozliwosc
		/// przypisania dowolnej akcji
		/// </summary>
		[Description("Akcja"), Category("Akcja")]
		public event EventHandler OnExecute; 
		/// <summary>
		/// Raised after a property change, once the attributes have been pushed to the linked
		/// components.
		/// </summary>
		public event EventHandler AtrributesChanged;
		#endregion
		#region Konstruktor
		/// <summary>
		/// Enabled and Visible start true, so a new action can run. The collection events must be
		/// hooked here, before any component is linked.
		/// </summary>
		public KAction()
		{
			components=new KComponentsCollection();
			components.AfterInsert+=new EventHandler(components_AfterInsert);
			components.BeforeRemove+=new ComponentEventHandler(components_BeforeRemove);
			visible=true;
			enabled=true;
		}
		#endregion
		#region Metody
			/// <summary>
			/// The Enabled, Visible, ImageList, ImageIndex and Text setters call this, so each
			/// change reaches the controls before AtrributesChanged listeners run.
			/// </summary>
			protected void OnAttributesChanged()
			{
				PrzypiszAtrybuty();

				if(AtrributesChanged!=null)
				{
					EventArgs e = new EventArgs();
					AtrributesChanged(this, e);
				}
			}
			/// <summary>
			/// For each linked component, first removes every OnExecute delegate from the event it
			/// is about to hook, so repeated calls do not attach a handler twice, and then adds
			/// OnExecute. Adding OnExecute attaches only the delegates it holds at that moment, so
			/// handlers added to OnExecute later reach the controls only when this runs again.
			/// </summary>
			public void AddEventToControls()
			{
				foreach (System.ComponentModel.Component component in components.Keys)
				{
					if(OnExecute!=null)
					{
						Delegate[] delegaty = OnExecute.GetInvocationList();
						foreach (Delegate delegat in delegaty)
						{
							if(component is IKActionControl)
								component.GetType().GetEvent("Execute").RemoveEventHandler(component, delegat);
							
							else if(component is CheckBox)
								component.GetType().GetEvent("CheckedChanged").RemoveEventHandler(component, delegat);
							else
								component.GetType().GetEvent("Click").RemoveEventHandler(component, delegat);
						}
					}
					// The order of the tests matters. An IKActionControl gets Execute even if it
					// is also a Button or CheckBox, a CheckBox gets CheckedChanged, and the other
					// types get Click.
					if(component is IKActionControl)
						(component as IKActionControl).Execute +=OnExecute;
					else if(component is Button)
						(component as Button).Click +=OnExecute;
					else if(component is MenuItem)
						(component as MenuItem).Click+=OnExecute;
					else if(component is CheckBox)
						(component as CheckBox).CheckedChanged+=OnExecute;
						else if(component is SimpleButton)
									(component as SimpleButton).Click+=OnExecute;
					else
					{
						// An unsupported type is reported through Application.OnThreadException
						// instead of being thrown, so the loop goes on with the other components.
						Exception ex = new Exception("Akcji nie można przypisać do kontrolki typu" + component.GetType().ToString());
						Application.OnThreadException(ex);
					}

				}
			}
			/// <summary>
			/// Uses reflection to unhook each OnExecute delegate from the Click event of every
			/// linked component.
			/// </summary>
			protected void RemoveEventsFromControls()
			{
				foreach (System.ComponentModel.Component component in components.Keys)
				{
					if(OnExecute!=null)
					{
						Delegate[] delegaty = OnExecute.GetInvocationList();
						foreach (Delegate delegat in delegaty)
						{
							component.GetType().GetEvent("Click").RemoveEventHandler(component, delegat);
						}
					}


				}
			}
			/// <summary>
			/// Copies Text, Enabled and Visible to each component whose flag is true, plus
			/// ImageIndex and ImageList for every type except MenuItem. Components with a false
			/// flag are left alone, and the first matching type test wins.
			/// </summary>
			internal void PrzypiszAtrybuty()
			{
				foreach (System.ComponentModel.Component component in components.Keys)
				{
					if(components[component] && component is IKActionControl)
					{
						IKActionControl con = component as IKActionControl;
						con.ImageIndex = ImageIndex;
						con.ImageList = ImageList;
						con.Text=Text;
						con.Enabled = Enabled;
						con.Visible = Visible;
					}
					else if(components[component] && component is Button)
					{
						Button con = component as Button;
						con.ImageIndex = ImageIndex;
						con.ImageList = ImageList;
						con.Text=Text;
						con.Enabled = Enabled;
						con.Visible = Visible;
					}
					else if(components[component] && component is MenuItem)                    
					{
						MenuItem con = component as MenuItem;
						con.Text=Text;
						con.Enabled = Enabled;
						con.Visible = Visible;
					}
					else if(components[component] && component is CheckBox)                    
					{
						CheckBox con = component as CheckBox;
						con.Text=Text;
						con.ImageIndex = ImageIndex;
						con.ImageList = ImageList;
						con.Enabled = Enabled;
						con.Visible = Visible;
					}

						else if(components[component] && component is SimpleButton)                    
								{
						SimpleButton con = component as SimpleButton;
						con.Text=Text;
						con.ImageIndex = ImageIndex;
						con.ImageList = ImageList;
						con.Enabled = Enabled;
						con.Visible = Visible;
					}




				}
			}
		#endregion
		#region zdarzenia
			private void components_AfterInsert(object sender, EventArgs e)
			{
				this.AddEventToControls();
			}
			/// <summary>
			/// Runs before the link entry is removed and chooses the same event name that
			/// AddEventToControls uses for the type. It returns early when there are no handlers or
			/// the type has no such event.
			/// </summary>
			private void components_BeforeRemove(object sender, ComponentEventArgs e)
			{
				if(OnExecute==null)
					return;
				string nazwa = e.Component is IKActionControl ? "Execute" : (e.Component is CheckBox ? "CheckedChanged" : "Click");
				System.Reflection.EventInfo zdarzenie = e.Component.GetType().GetEvent(nazwa);
				if(zdarzenie==null)
					return;
				foreach (Delegate delegat in OnExecute.GetInvocationList())
					zdarzenie.RemoveEventHandler(e.Component, delegat);
			}
		#endregion
		#region metody wywolujace zdarzenia
		/// <summary>
		/// Runs OnExecute with the action as sender, but only while the action is enabled and
		/// visible. Controls hooked by AddEventToControls call the handlers directly, with
		/// themselves as sender, and skip this check.
		/// </summary>
		public void ExecuteAction()
		{
			ExecuteAction(EventArgs.Empty);
		}

		public void ExecuteAction(EventArgs eventArgs)
		{
			if(enabled && 
				visible &&
				OnExecute!=null)
				OnExecute(this, eventArgs);
		}
		#endregion
		#region akcesory
		#region Atrybuty kodowania
		[Browsable(false)] 
		#endregion
		public string Name
		{
			// When the action is sited, the site name wins and is cached in name; otherwise the
			// last value set is returned, which may be null.
			get 
			{
				if(Site!=null && Site.Name!=null)
					name=Site.Name;

				return name;
			}
			// Setting null is ignored; a non-null value also renames the site.
			set
			{
				if(value!=null)
				{
					name=value;
					if(Site!=null)
						Site.Name=value;
				}
			}
		}
		#region Atrybuty kodowania
		[DefaultValue(true),
		RefreshProperties(RefreshProperties.All)]
		#endregion
		public bool Enabled
		{
			get {return enabled;}
			set 
			{
				enabled=value;
				OnAttributesChanged();
			}
		}
		#region Atrybuty kodowania
		[DefaultValue(true),
		RefreshProperties(RefreshProperties.All)]
		#endregion
		public bool Visible
		{
			get{return visible;}
			set 
			{
				visible=value;
				OnAttributesChanged();
			}
		}
		#region Atrybuty kodowania
		[RefreshProperties(RefreshProperties.All)]
		#endregion
		public ImageList ImageList
		{
			get {return imageList;}
			set 
			{
				imageList = value;
				// Clearing the image list also resets the index to -1 before the change is pushed
				// to the controls.
				if (imageList == null)
					imageIndex = -1;
				OnAttributesChanged();
			}
		}
		#region Atrybuty kodowania
		[Editor("System.Windows.Forms.Design.ImageIndexEditor", typeof(UITypeEditor))]
		[TypeConverter(typeof(ImageIndexConverter))]
		[DefaultValue(-1), RefreshProperties(RefreshProperties.All)]
		#endregion
		public int ImageIndex
		{
			get {return imageIndex;}
			set 
			{
				imageIndex = value;
				OnAttributesChanged();
			}
		}
		#region Atrybuty kodowania
		[RefreshProperties(RefreshProperties.All)] 
		#endregion
		public string Text
		{
			get {return text;}
			set 
			{
				text = value;
				OnAttributesChanged();
			}
		}
		#region Atrybuty kodowania
		/// <summary>
		/// Internal, so only code in this assembly, such as KActionList, can read or change the
		/// link table.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), 
			Browsable(false)]
		#endregion

		#region 
			internal KComponentsCollection Components
			{
				get{return components;}
			}
		#endregion

		#endregion
	}

	#region Designer i serializer akcji

	/// <summary>
	/// Watches a KAction at design time and shows message boxes when its OnExecute member or an
	/// event handler changes.
	/// </summary>
	internal class KActionComponentDesigner: System.ComponentModel.Design.ComponentDesigner
	{
		private KAction action;
	
		public KActionComponentDesigner()
			: base(){}
		/// <summary>
		/// Hooks the design host's EventHandlerService and IComponentChangeService and keeps the
		/// designed component as action.
		/// </summary>
		public override void Initialize(IComponent component)
		{
			base.Initialize (component);
			action =(KAction)component;
			EventHandlerService ehs = (EventHandlerService)GetService(typeof(EventHandlerService));
			IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
				
			ehs.EventHandlerChanged +=new EventHandler(e_EventHandlerChanged);
			cs.ComponentChanged +=new ComponentChangedEventHandler(c_ComponentChanged);
				
		}
		protected override void Dispose(bool disposing)
		{
			IComponentChangeService cs = (IComponentChangeService)GetService(typeof(IComponentChangeService));
			// A new delegate for the same method and target is equal to the one that was added, so
			// this removal detaches the handler.
			cs.ComponentChanged -=new ComponentChangedEventHandler(c_ComponentChanged);
			base.Dispose (disposing);
		}
		/// <summary>
		/// Receives changes to any component in the designer; the message names this designer's own
		/// action, which need not be e.Component.
		/// </summary>
		private void c_ComponentChanged(object sender, ComponentChangedEventArgs e)
		{
			if (e.Component is KAction && e.Member.Name == "OnExecute")
				MessageBox.Show("Zmieniłeśc chopie On_execute akcji" + action.Name);
		}
		private void e_EventHandlerChanged(object sender, EventArgs e)
		{
			MessageBox.Show("Nie możliwe ...");
		}
	}

	internal class KActionCodeDomSerializer : CodeDomSerializer
	{
		/// <summary>
		/// Deserialization is handed unchanged to the serializer registered for Component,
		/// KAction's base type.
		/// </summary>
		public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
		{
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(KAction).BaseType,typeof(CodeDomSerializer));
			return baseSerializer.Deserialize(manager, codeObject);
		}

		/// <summary>
		/// The Component serializer emits the action's usual statements first. When they form a
		/// statement collection and the action has a reference expression, a call to
		/// AddEventToControls is appended. The generated code therefore rewires OnExecute to the
		/// linked controls after those statements run.
		/// </summary>
		public override object Serialize(IDesignerSerializationManager manager, object value)
		{
			CodeDomSerializer baseSerializer = (CodeDomSerializer)manager.GetSerializer(typeof(KAction).BaseType,typeof(CodeDomSerializer));
			object codeObject = baseSerializer.Serialize(manager, value);

			if(codeObject is CodeStatementCollection)
			{
				CodeStatementCollection statements = (CodeStatementCollection)codeObject;
				CodeExpression exp = base.SerializeToReferenceExpression(manager, value);
				if (exp != null)
				{
					CodeMethodInvokeExpression c = new CodeMethodInvokeExpression(exp, "AddEventToControls");
					statements.Add(c);
				}
			}
			return codeObject;
		}
	}

	#endregion
	#endregion
}

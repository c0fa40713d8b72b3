// Stand-in for the DevExpress WinForms editors (DevExpress is not served by any registry here).
// Only the types and members that this project's code calls, each built on the nearest Windows Forms control.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
	/// <summary>Editor: a Control that hosts the Windows Forms control doing the editing.</summary>
	public class BaseEdit : Control
	{
		protected readonly Control editor;
		private readonly RepositoryItem properties;

		protected BaseEdit(Control editor, RepositoryItem properties)
		{
			this.editor = editor;
			this.properties = properties;
			properties.Owner = this;
			editor.Dock = DockStyle.Fill;
			Controls.Add(editor);
			Size = new Size(100, editor.PreferredSize.Height);
			editor.TextChanged += (s, e) => OnTextChanged(e);
			editor.KeyDown += (s, e) => OnKeyDown(e);
			editor.KeyPress += (s, e) => OnKeyPress(e);
			editor.Click += (s, e) => OnClick(e);
			editor.DoubleClick += (s, e) => OnDoubleClick(e);
		}

		public RepositoryItem Properties { get { return properties; } }

		public override string Text { get { return editor.Text; } set { editor.Text = value; } }
		public override Color BackColor { get { return editor.BackColor; } set { editor.BackColor = value; } }

		[Bindable(true)]
		public virtual object EditValue { get { return Text; } set { Text = value == null ? "" : value.ToString(); } }
		public event EventHandler EditValueChanged;
		protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); OnEditValueChanged(e); }
		protected virtual void OnEditValueChanged(EventArgs e) { if (EditValueChanged != null) EditValueChanged(this, e); }
		/// <summary>
		/// Non-text editors are disabled (greyed out) when set read-only in this stub, whereas
		/// DevExpress keeps a read-only editor enabled and only blocks editing.
		/// </summary>
		internal virtual void UstawTylkoDoOdczytu(bool readOnly) { editor.Enabled = !readOnly; }
	}

	public class TextEdit : BaseEdit
	{
		public TextEdit() : this(new TextBox(), new RepositoryItemTextEdit()) { }
		protected TextEdit(Control editor, RepositoryItem properties) : base(editor, properties) { }
		public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }
		public void Select(int start, int length) { TextBoxBase tb = editor as TextBoxBase; if (tb != null) { tb.Focus(); tb.Select(start, length); } }
		internal override void UstawTylkoDoOdczytu(bool readOnly)
		{
			if (editor is TextBoxBase) ((TextBoxBase)editor).ReadOnly = readOnly; else base.UstawTylkoDoOdczytu(readOnly);
		}
	}

	public class ButtonEdit : TextEdit
	{
		protected ButtonEdit(Control editor, RepositoryItemButtonEdit properties) : base(editor, properties) { }
		public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }
	}

	public class DateEdit : ButtonEdit
	{
		/// <summary>
		/// EditValue here is the picker's text string, whereas a DevExpress DateEdit gives a
		/// DateTime.
		/// </summary>
		protected DateEdit() : base(new DateTimePicker(), new RepositoryItemButtonEdit()) { }
	}

	public class ComboBoxEdit : ButtonEdit
	{
		public ComboBoxEdit() : base(new ComboBox(), new RepositoryItemComboBox())
		{
			Combo.SelectedIndexChanged += (s, e) => { OnEditValueChanged(e); if (SelectedValueChanged != null) SelectedValueChanged(this, e); };
		}
		private ComboBox Combo { get { return (ComboBox)editor; } }
		public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }
		public override object EditValue
		{
			get { return Combo.SelectedItem != null ? Combo.SelectedItem : (object)Combo.Text; }
			set { int i = Combo.Items.IndexOf(value); if (i >= 0) Combo.SelectedIndex = i; else Combo.Text = value == null ? "" : value.ToString(); }
		}
		public override string Text { get { return Combo.SelectedItem != null ? Combo.SelectedItem.ToString() : Properties.NullText ?? Combo.Text; } set { EditValue = value; } }
		public event EventHandler SelectedValueChanged;
	}

	public class SpinEdit : BaseEdit
	{
		public SpinEdit() : base(new NumericUpDown { Minimum = decimal.MinValue, Maximum = decimal.MaxValue }, new RepositoryItemSpinEdit())
		{
			Spin.ValueChanged += (s, e) => OnEditValueChanged(e);
		}
		private NumericUpDown Spin { get { return (NumericUpDown)editor; } }
		public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }
		public override object EditValue { get { return Spin.Value; } set { Spin.Value = Convert.ToDecimal(value); } }
		protected override void OnTextChanged(EventArgs e) { }
	}

	public class CheckEdit : BaseEdit
	{
		/// <summary>
		/// EditValue here is the check box's caption text, whereas a DevExpress CheckEdit gives its
		/// checked state.
		/// </summary>
		protected CheckEdit() : base(new CheckBox(), new RepositoryItem()) { }
	}

	public class RadioGroup : BaseEdit
	{
		protected RadioGroup() : base(new GroupBox(), new RepositoryItem()) { }
	}

	public class BaseButton : Button { }

	/// <summary>Button: a Windows Forms Button, so that DialogResult closes its dialog.</summary>
	public class SimpleButton : BaseButton { }

	public class BaseListBoxControl : ListBox { }

	public class ListBoxControl : BaseListBoxControl, ISupportInitialize
	{
		public ListBoxControl() { IntegralHeight = false; }
		/// <summary>Without a DataSource the value of an item is the item itself.</summary>
		public new object SelectedValue { get { return DataSource == null ? SelectedItem : base.SelectedValue; } }
		public string GetItemText(int index) { return GetItemText(Items[index]); }
		public void SetItemValue(object value, int index) { Items[index] = value; }
		void ISupportInitialize.BeginInit() { BeginUpdate(); }
		void ISupportInitialize.EndInit() { EndUpdate(); }
	}
}

namespace DevExpress.XtraEditors.Controls
{
	public enum ButtonPredefines { Ellipsis, Combo, Glyph }
	public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }

	public class EditorButton
	{
		public EditorButton() : this(ButtonPredefines.Ellipsis) { }
		public EditorButton(ButtonPredefines kind) { Kind = kind; Enabled = true; }
		public ButtonPredefines Kind { get; set; }
		public bool Enabled { get; set; }
	}

	public class EditorButtonCollection : List<EditorButton> { }
}

namespace DevExpress.XtraEditors.Repository
{
	/// <summary>The editor's Properties: settings applied to the hosted Windows Forms control.</summary>
	public class RepositoryItem : ISupportInitialize
	{
		private bool readOnly;
		internal BaseEdit Owner;
		protected Control Editor { get { return Owner.Controls[0]; } }
		public bool ReadOnly { get { return readOnly; } set { readOnly = value; Owner.UstawTylkoDoOdczytu(value); } }
		public void BeginInit() { }
		public void EndInit() { }
	}

	public class RepositoryItemTextEdit : RepositoryItem
	{
		public char PasswordChar { get { return ((TextBox)Editor).PasswordChar; } set { ((TextBox)Editor).PasswordChar = value; } }
		public string NullText { get; set; }
	}

	public class RepositoryItemButtonEdit : RepositoryItemTextEdit
	{
		private readonly EditorButtonCollection buttons = new EditorButtonCollection();
		/// <summary>
		/// Buttons added here are only stored and never drawn, unlike DevExpress, which shows them
		/// beside the text.
		/// </summary>
		public EditorButtonCollection Buttons { get { return buttons; } }
		public TextEditStyles TextEditStyle { get; set; }
	}

	public class RepositoryItemComboBox : RepositoryItemButtonEdit
	{
		private ComboBox Combo { get { return (ComboBox)Editor; } }
		public ComboBox.ObjectCollection Items { get { return Combo.Items; } }
		public int DropDownRows { get { return Combo.MaxDropDownItems; } set { Combo.MaxDropDownItems = value; } }
		public new TextEditStyles TextEditStyle
		{
			get { return base.TextEditStyle; }
			set { base.TextEditStyle = value; Combo.DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
		}
	}

	public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
	{
		/// <summary>
		/// Stored but never read, so the spinner ignores it, unlike DevExpress, where it changes
		/// how the value is stepped.
		/// </summary>
		public bool UseCtrlIncrement { get; set; }
	}
}

using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace GalleLio.Windows.Forms {
	/// <summary>
	/// Kolumna obsługująca pole bool w kontrolce KDataGrid i KDataGridTableStyle. 
	/// Istnieje mozliwość ustalenia wartości przypisywanych do kontrolki, a także ustawiana jest informacja o tym czy kontrolka jest w stanie trzech wartości true,false i null.
	/// Kolumna może wyswietlać imagi zamiast checkboxa
	/// </summary>
	public class KDataGridBoolColumn : KDataGridColumnStyle {
		
		private KGridCheckBox checkBox;
		private bool isEditing = false;
		private ButtonState comboStyle =  ButtonState.Normal;
		private System.Drawing.Image trueImage;		
		private System.Drawing.Image falseImage;		
		private System.Drawing.Image nullImage;	
		private bool threeState = false;			
		private bool showText = false;
		private bool showImage = false;
		private object trueValue = "T";
		private object falseValue = "N";
		private object nullValue = System.DBNull.Value;
		private int trueImageIndex = -1;
		private int falseImageIndex = -1;
		private int nullImageIndex = -1;
		private string trueText = "True";
		private string falseText = "False";
		private string nullText = "(null)";
		private ImageList imageList;
		private Color foreColor = Colors.KolorTekstuEdycja;
		private Font font;
		private Color activeCellEditBackColor = Colors.KolorPolaNieWymaganego;
		private Color activeCellEditForeColor = Colors.KolorTekstuEdycja;
		private Color activeCellReadOnlyBackColor = Colors.KolorPolaNieAktywnego;
		private Color activeCellReadOnlyForeColor = Colors.KolorTekstuEdycja;

		/// <summary>
		/// Konstruktor. Tworzy nową kolumnę typu DataGridBoolColumn
		/// </summary>
		public KDataGridBoolColumn() : base() {
			font = new Font(FontFamily.GenericSansSerif, 8.25f);
			checkBox		= new KGridCheckBox();
			// Starts hidden and out of the tab order. It is shown only over the cell being edited.
			checkBox.TabStop = false;
			checkBox.Style = 0;
			checkBox.Visible	= false;
		}

		/// <summary>
		/// Checkbox odpowiedzialny za wyswietlanie wartosci r gridzie
		/// </summary>
		public KGridCheckBox CheckBox {
			get {
				return checkBox;
			}
		}

		/// <summary>
		/// Metoda ustawiająca grida dla kolumny
		/// </summary>
		/// <param name="value">KDataGrid</param>
		protected override void SetDataGridInColumn(DataGrid value) {
			base.SetDataGridInColumn(value);
			
			// A control has only one parent, so the check box leaves its old grid before joining
			// the new one. When the column is taken out of a grid, the check box is only removed.
			if (checkBox.Parent != null) {
				checkBox.Parent.Controls.Remove(checkBox);
			}

			if (DataGrid != null) {
				value.Controls.Add(checkBox);
			}
		}

		/// <summary>
		/// Powoduje utracenie fokusa przez checkbox. Nastepuje schowanie checkboxa i od nowa rysowany jest grid
		/// </summary>
		protected override void ConcedeFocus() { 
			// Detached first, so toggles made after focus is lost are not recorded for this row.
			checkBox.CheckedChanged -= new EventHandler(checkBoxChange);
			HideCheckBox();
			DataGrid.Invalidate();
		}

		/// <summary>
		/// Kasuje wszelkie zmiany w wierszu. 
		/// Zmienia zmienna isEditing na false, odbiera przypisany do checkboxa event. 
		/// Wykonywane są repaint gridu
		/// </summary>
		/// <param name="rowNum">index aktualnego wiersza</param>
		protected override void Abort(int rowNum) {
			isEditing = false;
			checkBox.CheckedChanged -= new EventHandler(checkBoxChange);
			DataGrid.Invalidate();
		}

		/// <summary>
		/// Przypisuje do kolumny wartosc aktualnego wiersza
		/// </summary>
		/// <param name="dataSource">CurrencyManager</param>
		/// <param name="rowNum">index aktualnego wiersza</param>
		/// <returns>true-powodzenie, false-porażka</returns>
		protected override bool Commit(CurrencyManager dataSource, int rowNum) {
			
			this.HideCheckBox();
			// Detaching with a new delegate works because delegates compare by target and method.
			// Removing one that is not attached does nothing.
			checkBox.CheckedChanged -= new EventHandler(checkBoxChange);
			
			// With no toggle since Edit there is nothing to write. The row is left untouched and
			// the commit counts as successful.
			if (!isEditing){
				return true;
			}
			isEditing = false;
			try{
				object newValue = checkBox.Value;
				SetColumnValueAtRow(dataSource, rowNum, newValue);
			}
			catch (System.ArgumentException) {
				Abort(rowNum);
				return false;
			}
			DataGrid.Invalidate();
			return true;
		}

		/// <summary>
		/// Metoda edytujaca aktualny wiersz. 
		/// Jeżeli cellIsVisible jest true, checkBox jest pokazywany na pozycji zanaczonej parametrem bounds. Zmiany są śledzone gdy kolumna nie jest ReadOnly
		/// </summary>
		/// <param name="source">CurrencyManager</param>
		/// <param name="rowNum">Index aktualnego wiersza</param>
		/// <param name="bounds">Rozmiar komorki</param>
		/// <param name="readOnly">Czy komórka ma być ReadOnly</param>
		/// <param name="instantText">Tekst początkowy (nieużywany)</param>
		/// <param name="cellIsVisible">Czy jest na ekranie</param>
		protected override void Edit(System.Windows.Forms.CurrencyManager source,int rowNum,System.Drawing.Rectangle bounds,bool readOnly,string instantText,bool cellIsVisible) {

			// The check box receives the cell value converted to a string, not the stored object.
			string boolString = GetColumnValueAtRow(source, rowNum).ToString();

			if (cellIsVisible) {
				checkBox.Bounds = new Rectangle(bounds.X, bounds.Y, bounds.Width, bounds.Height);
				checkBox.Value = boolString;
				checkBox.Visible = true;
				checkBox.Focus();
				if (!readOnly && !ReadOnly) {
					// The change handler is attached only for a visible, editable cell, so on a
					// read-only column isEditing never becomes true and Commit writes nothing.
					// Each attach must be matched by the detach in Commit, Abort or ConcedeFocus,
					// or a second Edit adds the handler twice.
					checkBox.CheckedChanged += new EventHandler(checkBoxChange);
				}
			} else {
				checkBox.Value = boolString;
				checkBox.Visible = false;
			}

			DataGridTableStyle.DataGrid.Invalidate(); 		
		}

		/// <summary>
		/// Zwraca rozmiar komórki
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="value">Wartość wyświetlana w komórce</param>
		/// <returns>Size</returns>
		protected override Size GetPreferredSize(Graphics g, object value) {
			// Fixed size whatever the value. A height of 18 fits the 13-pixel check box and the
			// 16-pixel images the check box draws.
			return new Size(16, 18);
		}
		
		/// <summary>
		/// Zwraca minimalną wysokość komórki
		/// </summary>
		/// <returns>18</returns>
		protected override int GetMinimumHeight() {
			return 18;
		}

		/// <summary>
		/// Zwraca preferowaną wysokość komórki
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="value">Wartość wyświetlana w komórce</param>
		/// <returns>18</returns>
		protected override int GetPreferredHeight(Graphics g, object value) {
			return 18;
		}

		/// <summary>
		/// Rysuje komórkę
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="bounds">Rozmiar komórki</param>
		/// <param name="source">Źródło danych</param>
		/// <param name="rowNum">Index wiersza</param>
		protected override void Paint(
			Graphics g, Rectangle bounds,
			CurrencyManager source,int rowNum) {
			Paint(g, bounds, source, rowNum, false);
		}

		
		/// <summary>
		/// Rysuje komórkę
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="bounds">Rozmiar komórki</param>
		/// <param name="source">Źródło danych</param>
		/// <param name="rowNum">Index wiersza</param>
		/// <param name="alignToRight">wyrównanie tekstu do prawej</param>
		protected override void Paint(
			Graphics g, Rectangle bounds,
			CurrencyManager source,int rowNum, bool alignToRight) {
			Paint(g, bounds, source, rowNum, Brushes.Red, Brushes.Blue, alignToRight);
		}

		/// <summary>
		/// Rysuje komórkę
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="bounds">Rozmiar komórki</param>
		/// <param name="source">Źródło danych</param>
		/// <param name="rowNum">Index wiersza</param>
		/// <param name="backBrush">Brush of BackColor</param>
		/// <param name="foreBrush">Brush of ForeColor</param>
		/// <param name="alignToRight">wyrównanie tekstu do prawej</param>
		protected override void Paint(
			Graphics g, Rectangle bounds,
			CurrencyManager source, int rowNum, Brush backBrush,
			Brush foreBrush, bool alignToRight) {
							
			// Holds BackColor, AlternatingBackColor, ForeColor and font at indexes 0 to 3 in that
			// order. The restore at the end of Paint reads them back by these indexes.
			System.Collections.ArrayList properties = new System.Collections.ArrayList();
			properties.AddRange(new Color[] {BackColor,AlternatingBackColor,ForeColor});
			properties.Add(font);

			OnCheckConditions(source.List[rowNum]);

			SolidBrush background = new SolidBrush(BackColor);
			SolidBrush front = new SolidBrush(ForeColor);
			StringFormat	stringFormat = new StringFormat();

			// Even rows use BackColor and odd rows AlternatingBackColor. The current row then
			// overrides both.
			if ((rowNum % 2) == 0) {
				background.Color = BackColor;
			} else {
				background.Color = AlternatingBackColor;
			}

			if (rowNum == DataGrid.CurrentRowIndex){
				if (DataGrid.ContainsFocus) {	
					background.Color = DataGridTableStyle.SelectionBackColor;
					front.Color = DataGridTableStyle.SelectionForeColor;
				}
				else if (DataGridTableStyle is KTableStyle) {
					// The inactive selection colours come from a KTableStyle; with any other
					// style the row colours are kept.
					background.Color = (DataGridTableStyle as KTableStyle).InactiveSelectionBackColor;
					front.Color = (DataGridTableStyle as KTableStyle).InactiveSelectionForeColor;
				}
			}

			g.FillRectangle(background,bounds.X, bounds.Y, bounds.Width, bounds.Height);

			object oValue = GetColumnValueAtRow(source, rowNum);

			// Matching uses Equals on the stored value, so the type must match as well. With the
			// default TrueValue "T", a string "T" matches but a char 'T' does not. Any value equal
			// to neither TrueValue nor FalseValue is drawn in the third state, whatever NullValue
			// holds.
			if (oValue.Equals(trueValue)){
				// Text mode is tested before image mode, so text is drawn if both flags were ever
				// true.
				if (showText) {
					g.DrawString(trueText,font, front,bounds,stringFormat);
				}else if (showImage){
					// Images are drawn at their own size and centred the same way. An image larger
					// than the cell gets a negative offset.
					if (trueImage!=null)
						g.DrawImageUnscaled(trueImage,bounds.X+(bounds.Width - trueImage.Width)/2, bounds.Y+(bounds.Height - trueImage.Height)/2);
				}
				else {
					// Centres a 13x13 check box. In a 16x18 cell the offsets are (16-13)/2 = 1 and
					// (18-13)/2 = 2.
					ControlPaint.DrawCheckBox(g,bounds.X+(bounds.Width - 13)/2,bounds.Y+(bounds.Height - 13)/2,13,13,comboStyle|ButtonState.Checked);
				}
			}
			else if (oValue.Equals(falseValue)) {
				if (showText) {
					g.DrawString(falseText,font,front,bounds,stringFormat);
				}
				else if (showImage){
					if (falseImage!=null)
						g.DrawImageUnscaled(falseImage,bounds.X+(bounds.Width - falseImage.Width)/2, bounds.Y+(bounds.Height - falseImage.Height)/2); 
				}
				else{
					ControlPaint.DrawCheckBox(g,bounds.X+(bounds.Width - 13)/2,bounds.Y+(bounds.Height - 13)/2,13,13,comboStyle);
				}
			}
			else {
				if (showText) {
					g.DrawString(nullText,font,front,bounds,stringFormat);
				}
				else if (showImage){
					if (nullImage!=null)
						g.DrawImageUnscaled(nullImage,bounds.X+(bounds.Width - nullImage.Width)/2, bounds.Y+(bounds.Height - nullImage.Height)/2);
				}
				else{
					// The third state is drawn as a checked, greyed box.
					ControlPaint.DrawCheckBox(g,bounds.X+(bounds.Width - 13)/2,bounds.Y+(bounds.Height - 13)/2,13,13,comboStyle | ButtonState.Checked | ButtonState.Inactive);
				}
			}
			
			// Restores the colours and font saved before OnCheckConditions, so anything changed
			// while painting this row does not carry over to the next row.
			BackColor = (Color) properties[0];
			AlternatingBackColor = (Color) properties[1];
			ForeColor = (Color) properties[2];
			font = (Font) properties[3];

			OnAfterCellPaint();
		}

		/// <summary>
		/// The first toggle marks the cell as edited and tells the grid that editing has started,
		/// so Commit will write the value.
		/// </summary>
		private void checkBoxChange(object sender, EventArgs e) {
			isEditing = true;
			base.ColumnStartedEditing(checkBox);
		}	
			
		private void HideCheckBox() {
			// Focus goes back to the grid before hiding, so keyboard focus is not left on a hidden
			// control.
			if (checkBox.Focused) {
				DataGrid.Focus();
			}
			checkBox.Visible = false;
		}

		/// <summary>
		/// Jeżeli true to mamy trzy wartości checkboxa
		/// </summary>
		[Category("GalleLio - Data"),
		Description("Jeżeli true to mamy trzy wartości checkboxa")]
		public bool ThreeState {
			get {
				return threeState;
			}
			set {
				threeState = value;
				if (checkBox != null)
					checkBox.ThreeState = value;
			}
		}
		
		/// <summary>
		/// Wartośc przypisana gdy chceckbox jest zaznaczony. Domyślnie T
		/// </summary>
		[Category("GalleLio - Data"),
		Description("Wartośc przypisana gdy chceckbox jest zaznaczony. Domyślnie T"),
		TypeConverter(typeof(StringConverter))]
		public object TrueValue {
			get {
				return trueValue;
			}
			set {
				trueValue = value;
			    if(checkBox != null)
					checkBox.ValueChecked = value;		
			}
		}

		/// <summary>
		/// Wartośc przypisana gdy chceckbox jest w stanie nieokreślonym. Domyślnie DBNull
		/// </summary>
		[Category("GalleLio - Data"),
		Description("Wartośc przypisana gdy chceckbox jest w stanie nieokreślonym. Domyślnie DBNull"),
		TypeConverter(typeof(StringConverter))]
		public object NullValue {
			get {
				return nullValue;
			}
			set {
				// Unlike TrueValue and FalseValue, this is not passed on to the check box.
				nullValue = value;
			}
		}

		/// <summary>
		/// Wartośc przypisana gdy chceckbox jest w stanie UnChecked. Domyślnie N
		/// </summary>
		[Category("GalleLio - Data"),
		Description("Wartośc przypisana gdy chceckbox jest w stanie UnChecked. Domyślnie N"),
		TypeConverter(typeof(StringConverter))]
		public object FalseValue {
			get {
				return falseValue;
			}
			set {
				falseValue = value;
				if (checkBox != null)
					checkBox.ValueUnchecked = value;
			}
		}

		/// <summary>
		/// Jeżeli true to w gridzie wyświetlane są obrazki
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("Jeżeli true to w gridzie wyświetlane są obrazki"),
		RefreshProperties(RefreshProperties.All)]
		public bool ShowImage {
			get {
				return showImage;
			}
			set {
				// ShowImage and ShowText exclude each other. Style 1 draws images, 2 draws text,
				// and 0 the plain check box when both are off.
				showImage = value;
				if (value) {
					showText = false;
					checkBox.Style = 1;
				}
				if (!value && !showText && checkBox != null)
					checkBox.Style = 0;
			}
		}

		/// <summary>
		/// Jeżeli true to w gridzie wyświetlany jest tekst
		/// </summary>
		[Category("GalleLio - DisplayText"),
		Description("Jeżeli true to w gridzie wyświetlany jest tekst"),
		RefreshProperties(RefreshProperties.All)]
		public bool ShowText {
			get {
				return showText;
			}
			set {
				showText = value;
				if (value) {
					showImage = false;
					if (checkBox != null)
						checkBox.Style = 2;
				}
				if (!value && !showImage && checkBox != null)
					checkBox.Style = 0;
			}
		}

		/// <summary>
		/// Kolor tekstu w komórkach
		/// </summary>
		[Category("Vendor Controls"),
		Description("Kolor tekstu w komórkach")]
		public Color ForeColor {
			get {
				return foreColor;
			}
			set {
				foreColor = value;
				if (checkBox != null)
					checkBox.ForeColor = value;
			}
		}

		/// <summary>
		/// Czcionka komórek kolumny
		/// </summary>
		[Category("Vendor Controls"),
		Description("Czcionka komórek kolumny")]
		public Font Font {
			get {
				return font;
			}
			set {
				font = value;
				// A null font is kept by the column but not passed to the check box.
				if (value != null && checkBox != null)
					checkBox.Font = value;
			}
		}

		/// <summary>
		/// Tekst wyświetlany w komórce jeżeli TrueValue
		/// </summary>
		[Category("GalleLio - DisplayText"),
		Description("Tekst wyświetlany w komórce jeżeli TrueValue")]
		public string TrueText {
			get {
				return trueText;
			}
			set {
				trueText = value;
				if (checkBox != null)
					checkBox.TrueText = value;
			}
		}

		/// <summary>
		/// Tekst wyświetlany w komórce jeżeli FalseValue
		/// </summary>
		[Category("GalleLio - DisplayText"),
		Description("Tekst wyświetlany w komórce jeżeli FalseValue")]
		public string FalseText {
			get {
				return falseText;
			}
			set {
				falseText = value;
				if (checkBox != null)
					checkBox.FalseText = value;
			}
		}

		/// <summary>
		/// Tekst wyświetlany w komórce jeżeli NullValue
		/// </summary>
		[Category("GalleLio - DisplayText"),
		Description("Tekst wyświetlany w komórce jeżeli NullValue")]
		public string NullText {
			get {
				return nullText;
			}
			set {
				nullText = value;
				if (checkBox != null)
					checkBox.NullText = value;
			}
		}

		/// <summary>
		/// Obrazek wyświetlany w komórce jeżeli TrueValue
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("Obrazek wyświetlany w komórce jeżeli TrueValue")]
		public System.Drawing.Image TrueImage {
			get {
				return trueImage;
			}
			set {
				trueImage = value;
				// A null image is not passed on, so the check box keeps its previous image.
				if (value != null && checkBox != null)
					checkBox.TrueImage = value;
			}
		}

		/// <summary>
		/// ImageIndex obrazka wyświetlaneg w komórce jeżeli TrueValue
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("ImageIndex obrazka wyświetlaneg w komórce jeżeli TrueValue"),
		TypeConverter(typeof(ImageIndexConverter)),
		Editor("System.Windows.Forms.Design.ImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor)),
		RefreshProperties(RefreshProperties.All)]
		public int TrueImageIndex {
			get {
				return trueImageIndex;
			}
			set {
				trueImageIndex = value;
				// The index is resolved only when ImageList is already set and the index is in
				// range; otherwise the current image is kept, so set ImageList before the indexes.
				// The resolved image is used by the column's own painting and by the check
				// box.
				if (value >= 0 && imageList != null && imageList.Images.Count > value)
					TrueImage = imageList.Images[value];
			}
		}

		/// <summary>
		/// Obrazek wyświetlany w komórce jeżeli FalseValue
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("Obrazek wyświetlany w komórce jeżeli FalseValue")]
		public System.Drawing.Image FalseImage {
			get {
				return falseImage;
			}
			set {
				falseImage = value;
				if (value != null && checkBox != null)
					checkBox.FalseImage = value;
			}
		}

		/// <summary>
		/// ImageIndex obrazka wyświetlaneg w komórce jeżeli FalseValue
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("ImageIndex obrazka wyświetlaneg w komórce jeżeli FalseValue"),
		TypeConverter(typeof(ImageIndexConverter)),
		Editor("System.Windows.Forms.Design.ImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor)),
		RefreshProperties(RefreshProperties.All)]
		public int FalseImageIndex {
			get {
				return falseImageIndex;
			}
			set {
				falseImageIndex = value;
				if (value >= 0 && imageList != null && imageList.Images.Count > value)
					FalseImage = imageList.Images[value];
			}
		}

		/// <summary>
		/// Obrazek wyświetlany w komórce jeżeli NullValue
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("Obrazek wyświetlany w komórce jeżeli NullValue")]
		public System.Drawing.Image NullImage {
			get {
				return nullImage;
			}
			set {
				nullImage = value;
				if (value != null && checkBox != null)
					checkBox.NullImage = value;
			}
		}

		/// <summary>
		/// ImageIndex obrazka wyświetlaneg w komórce jeżeli NullValue
		/// </summary>
		[Category("GalleLio - DisplayImage"),
		Description("ImageIndex obrazka wyświetlaneg w komórce jeżeli NullValue"),
		TypeConverter(typeof(ImageIndexConverter)),
		Editor("System.Windows.Forms.Design.ImageIndexEditor", typeof(System.Drawing.Design.UITypeEditor)),
		RefreshProperties(RefreshProperties.All)]
		public int NullImageIndex {
			get {
				return nullImageIndex;
			}
			set {
				nullImageIndex = value;
				if (value >= 0 && imageList != null && imageList.Images.Count > value)
					NullImage = imageList.Images[value];
			}
		}

		/// <summary>
		/// Lista obrazków
		/// </summary>
		[Category("GalleLio - DisplayImage")]
		public ImageList ImageList {
			get {
				return imageList;
			}
			set {
				imageList = value;
			}
		}

		/// <summary>
		/// Kolor tekstu aktywnej komórki gdy NIE ReadOnly
		/// </summary>
		[Category("Vendor Controls"),
		Description("Kolor tła aktywnej komórki gdy NIE ReadOnly")]
		public Color ActiveCellEditForeColor {
			get {
				return activeCellEditForeColor;
			}
			set {
				activeCellEditForeColor = value;
				// Applied to the check box only while the column is editable. ReadOnly switches
				// the check box between the two colour pairs.
				if (!ReadOnly)
					checkBox.ForeColor = value;
			}
		}

		/// <summary>
		/// Kolor tła aktywnej komórki gdy NIE ReadOnly
		/// </summary>
		[Category("Vendor Controls"),
		Description("Kolor tekstu aktywnej komórki gdy NIE ReadOnly")]
		public Color ActiveCellEditBackColor {
			get {
				return activeCellEditBackColor;
			}
			set {
				activeCellEditBackColor = value;
				if (!ReadOnly)
					checkBox.BackColor = value;
			}
		}

		/// <summary>
		/// Kolor tekstu aktywnej komórki gdy ReadOnly
		/// </summary>
		[Category("Vendor Controls"),
		Description("Kolor tła aktywnej komórki gdy ReadOnly")]
		public Color ActiveCellReadOnlyForeColor {
			get {
				return activeCellReadOnlyForeColor;
			}
			set {
				activeCellReadOnlyForeColor = value;
				if (ReadOnly)
					checkBox.ForeColor = value;
			}
		}
		
		/// <summary>
		/// Kolor tła aktywnej komórki gdy ReadOnly
		/// </summary>
		[Category("Vendor Controls"),
		Description("Kolor tekstu aktywnej komórki gdy ReadOnly")]
		public Color ActiveCellReadOnlyBackColor {
			get {
				return activeCellReadOnlyBackColor;
			}
			set {
				activeCellReadOnlyBackColor = value;
				if (ReadOnly)
					checkBox.BackColor = value;
			}
		}

		/// <summary>
		/// Ustawia kolumnę jako tylko do odczytu. Checkbox jest wtedy wyłączony i inaczej kolorowany.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public override bool ReadOnly {
			get {
				return base.ReadOnly;
			} 
			set {
				base.ReadOnly = value;
				if (checkBox != null) {
					// Disabling the check box keeps a read-only cell from being toggled, and the
					// colour pair for the new mode is applied.
					checkBox.Enabled = !value;
					if (value){
						checkBox.BackColor = activeCellReadOnlyBackColor;
						checkBox.ForeColor = activeCellReadOnlyForeColor; 
					}else{
						checkBox.BackColor = activeCellEditBackColor;
						checkBox.ForeColor = activeCellEditForeColor; 
					}
				}	
			}
		}

	/// <summary>
	/// Klasa odpowiedzialna za to jak checkbox jest wyświetlany w gridzie
	/// </summary>
	public class KGridCheckBox : KCheckBox {
		
		private int style;			//1/obrazek;2/tekst
		private System.Drawing.Image trueImage;		
		private System.Drawing.Image falseImage;		
		private System.Drawing.Image nullImage;		
		private string trueText = "True";
		private string falseText = "False";
		private string nullText = "(null)";
		private Color activeBackColor;
		private Color activeForeColor;
		
		internal Image TrueImage {
			get {
				return trueImage;
			}
			set {
				trueImage = value;
			}
		}

		internal Image FalseImage {
			get {
				return falseImage;
			}
			set {
				falseImage = value;
			}
		}

		internal Image NullImage {
			get {
				return nullImage;
			}
			set {
				nullImage = value;
			}
		}

		internal string TrueText {
			get {
				return trueText;
			}
			set {
				trueText = value;
			}
		}

		internal string FalseText {
			get {
				return falseText;
			}
			set{
				falseText = value;
			}
		}

		internal string NullText {
			get {
				return nullText;
			}
			set{
				nullText = value;
			}
		}

		internal Color ActiveBackColor {
			get {
				return activeBackColor;
			}
			set {
				activeBackColor = value;
			}
		}

		internal Color ActiveForeColor {
			get {
				return activeForeColor;
			}
			set {
				activeForeColor = value;
			}
		}

		internal int Style {
			get {
				return style;
			}
			set{
				style = value;
			}
		}

		/// <summary>
		/// Konstruktor. Tworzy nowy obiekt CheckBox używany przez kolumnę BoolColumna
		/// </summary>
		internal KGridCheckBox() : base() {
			CheckAlign = ContentAlignment.MiddleCenter;
		}

		


		/// <summary>
		/// Nadpisuje metode OnPaint. Wyswietla albo checkbox albo obrazki albo tekst
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs e) {
			
			Graphics g = e.Graphics;
			SolidBrush background = new SolidBrush(BackColor);
			SolidBrush front = new SolidBrush(ForeColor);
				
			// 0 paints the standard check box, 1 an image and 2 text. Any other value paints
			// nothing.
			switch (style) {
				case 0:
					base.OnPaint(e);
					break;
				case 1:
					ImagePaint(e.Graphics, e.ClipRectangle, background);
					break;
				case 2:
					TextPaint(e.Graphics, e.ClipRectangle, background, front);
					break;
			}
		}

		/// <summary>
		/// Wyswietla obrazek w zaleznosci od stanu checkboxa
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="rect">Rozmiar prostokata</param>
		/// <param name="brush">Kolor Brush w tle</param>
		private void ImagePaint(Graphics g, Rectangle rect, Brush brush) {
			g.FillRectangle(brush, rect);
			
			if (CheckState == CheckState.Checked) {
				// Images are scaled to 16x16 and centred. In a 16x18 area the offsets are 16/2-8 =
				// 0 and 18/2-8 = 1.
				if(trueImage!=null)
					g.DrawImage(trueImage, rect.X + (rect.Width/2 - 8), rect.Y + (rect.Height/2 - 8), 16,16);
			}else if (CheckState == CheckState.Unchecked) {
				if(falseImage!=null)
					g.DrawImage(falseImage, rect.X + (rect.Width/2 - 8), rect.Y + (rect.Height/2 - 8), 16,16);
			}else if(nullImage!=null)
				g.DrawImage(nullImage, rect.X + (rect.Width/2 - 8), rect.Y + (rect.Height/2 - 8), 16,16);
		}

		/// <summary>
		/// Wyswietla tekst w zaleznosci od stanu checkboxa
		/// </summary>
		/// <param name="g">Graphics</param>
		/// <param name="rect">Rozmiar prostokata</param>
		/// <param name="backBrush">Kolor Brush w tle</param>
		/// <param name="foreBrush">Kolor Brush tekstu </param>
		private void TextPaint(Graphics g, Rectangle rect, Brush backBrush, Brush foreBrush) {
			g.FillRectangle(backBrush,rect);
			// The indeterminate state falls through to the null text.
			if (CheckState == CheckState.Checked) {
				g.DrawString(trueText, Font, foreBrush, rect.X, rect.Y);	
			}else if (CheckState == CheckState.Unchecked) {	
				g.DrawString(falseText, Font, foreBrush, rect.X, rect.Y);
			}else g.DrawString(nullText, Font, foreBrush, rect.X, rect.Y);
		}  
	}
	}
}

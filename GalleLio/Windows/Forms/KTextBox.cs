/*
 * Text box that colors required fields and filters typed keys through a simple mask. Required sets
 * the background from the shared Colors class, and setting Mask clears the text. OnKeyPress
 * handles four cases: "#*," allows digits and at most one comma, "#*" allows digits, ".*" allows
 * letters, and any other mask is a position template. In a template, '#' takes a digit, '.' takes
 * a letter and other characters are inserted as they stand.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;


namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KTextBox.
	/// </summary>
	[ToolboxBitmap(typeof(Icons),"Icons.KTextBox.bmp")] 
	public class KTextBox : TextBox
	{
		private System.ComponentModel.Container components = null;
		private bool required = false;
		private string mask;

		public KTextBox()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			this.ForeColor = Colors.KolorTekstuEdycja;
		}
		#region W³asnoœci
		[Category("Contoso S.A.")]
		public bool Required
		{
			get{ return required; }
			set 
			{
				// The color is applied only if the box is not read-only when this is set; a later
				// ReadOnly change does not recolor it.
				required = value;
				if (!ReadOnly)
					if (value)
						this.BackColor = Colors.KolorPolaWymaganego;
					else
						this.BackColor = Colors.KolorPolaNieWymaganego;				
			}
		}
		[Category("Contoso S.A.")]
		[Description("'#'  - cyfra, '.'  - litera '#*' - tylko cyfry dowolna długość '.*' - tylko litery dowolna dlugość np.: ##-### (kod)")]
		public string Mask
		{
			get { return mask; }
			set 
			{
				mask=value;
				// Clearing the text means old content never has to fit the new mask.
				this.Text="";
			}
		}

		#region Metody

		protected override void OnKeyPress(KeyPressEventArgs e)
		{
			// A null or empty mask lets every key through.
			if(this.Mask!=null && this.Mask!="")
			{
				if (Mask=="#*,")
				{
					if(! Char.IsDigit(e.KeyChar) && e.KeyChar.ToString()!="," && !Char.IsControl(e.KeyChar) && ! Char.IsWhiteSpace(e.KeyChar))
					{
						e.Handled=true;
						return;
					}
					else
					{
						e.Handled=true;
						// Handled is set first so that a second comma or any whitespace is
						// swallowed; for example, with "12,5" another ',' is rejected.
						if((e.KeyChar.ToString()=="," && this.Text.IndexOf(",")!=-1) || Char.IsWhiteSpace(e.KeyChar)) 
						return;
						e.Handled=false;
						base.OnKeyPress (e);
						return;
					}
				  
				}  
				// Symbols and punctuation are always blocked. Whitespace is blocked when the mask
				// has no '.', or, for masks other than ".*", once the text reaches the mask's
				// length. Control keys such as backspace pass through.
				if (!Char.IsLetterOrDigit(e.KeyChar))
				{
					if(Char.IsSymbol(e.KeyChar) || Char.IsPunctuation(e.KeyChar)
						|| (Char.IsWhiteSpace(e.KeyChar) && mask.IndexOf(".")==-1)
						|| Char.IsWhiteSpace( e.KeyChar) && mask.IndexOf(".")>-1 && mask!=".*" && this.Text.Length>=this.mask.Length)
					{
						e.Handled=true;
					}
					else base.OnKeyPress (e);
				}
				else
				{
					if(Mask=="#*" && Char.IsDigit(e.KeyChar) || Mask==".*" && Char.IsLetter(e.KeyChar))
						base.OnKeyPress (e);
					else
					{
						if(Mask != "#*" && Mask!=".*" && Mask!="#*,")
						{
							e.Handled=true;
							// The key is handled here in full: the text before the selection is
							// kept, the selection is replaced, and the text after it is appended
							// again.
							int len =this.Text.Length-(this.SelectionStart+this.SelectionLength);
							int start = this.SelectionStart+this.SelectionLength;
							string tmp=this.Text.Substring(0,this.SelectionStart);
							bool ok=false;
							// If the text without the selection already fills the mask, nothing is
							// inserted, but the rewrite below still drops the selection.
							if(tmp.Length+this.Text.Substring(start,len).Length< mask.Length)
							{
								// Walks the mask from the caret and appends literals until it
								// reaches the first slot. Example: mask "##-###", text "12", caret
								// 2, key '3' gives i=2 '-' and then i=3 '#', producing "12-3" with
								// the caret at 4. A key of the wrong kind returns with the text
								// unchanged.
								for (int i=this.SelectionStart;i<this.mask.Length;i++)
								{
									switch (mask[i].ToString())
									{
										case "#":
											if(Char.IsDigit(e.KeyChar)) 
											{
												tmp+=e.KeyChar.ToString();	
												ok=true;
												break;
											}
											else return;
										case ".":
											if(Char.IsLetter(e.KeyChar)) 
											{
												tmp+=e.KeyChar.ToString();	
												ok=true;
												break;
											}
											else return;
										default:tmp+=this.mask[i];break;
									}
									if(ok) break;
								}
							}
							int cursor=tmp.Length;
							tmp+=this.Text.Substring(start,len);
							this.Text=tmp;
							this.SelectionStart=cursor;
						}
						else
							e.Handled=true;
					}
				}
			}
			else base.OnKeyPress (e);
		}
		protected override void OnKeyDown(KeyEventArgs e)
		{
			base.OnKeyDown (e);
		}

		#endregion
		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)	components.Dispose();
			base.Dispose(disposing);
		}
		#endregion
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
		#region Metody przes³oniête

		protected override void OnPaint(PaintEventArgs pe)
		{
			base.OnPaint(pe);
		}
		#endregion
	}
}

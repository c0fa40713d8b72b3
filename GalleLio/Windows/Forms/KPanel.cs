/*
 * Draws an optional 3D border around the panel's client area, then the panel paints as usual.
 * Three properties hold the border switch, its sides and its style, and each setter asks for a
 * repaint only when the value actually changes. When the border is on, OnPaint draws it over the
 * whole client rectangle and fills the inner area with BackColor before base painting runs.
 */
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KPanel.
	/// </summary>
	[ToolboxBitmap(typeof(System.Windows.Forms.Panel))] 
	public class KPanel : Panel
	{
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Off by default, and while false OnPaint leaves all painting to the base panel.
		/// </summary>
		private bool bevelEdges;
		private Border3DSide bevelEdgesSide;
		private Border3DStyle bevelEdgesStyle;

		[Category("Contoso S.A.")]
		[Bindable(true)]
		[DefaultValue(false)]
		[Description("Włącza rysowanie ramki.")]
		public bool BevelEdges
		{
			get{ return bevelEdges; }
			set
			{
				// Compared first so that setting the same value again does not cause a repaint.
				if(bevelEdges != value)	{ bevelEdges = value; Invalidate();	}
			}
		}
		[Category("Contoso S.A.")]
		[Bindable(true)]
		[DefaultValue(Border3DSide.Left|Border3DSide.Top|Border3DSide.Right|Border3DSide.Bottom|Border3DSide.Middle)]
		[Description("Krawędzie, na których ma pojawić się ramka.")]
		public Border3DSide BevelEdgesSide
		{
			get{ return bevelEdgesSide; }
			set
			{
				if(bevelEdgesSide != value)	{ bevelEdgesSide = value; Invalidate();	}
			}
		}
		[Category("Contoso S.A.")]
		[Bindable(true)]
		[DefaultValue(Border3DStyle.Etched)]
		[Description("Styl ramki.")]
		public Border3DStyle BevelEdgesStyle
		{
			get{ return bevelEdgesStyle; }
			set
			{
				if(bevelEdgesStyle != value) { bevelEdgesStyle = value; Invalidate(); }
			}
		}

		public KPanel()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			bevelEdges      = false;
			// Must match the DefaultValue attribute on BevelEdgesSide, or the designer treats the
			// starting value as changed and writes it out.
			bevelEdgesSide  = Border3DSide.Left | Border3DSide.Top | 
							  Border3DSide.Right | Border3DSide.Bottom | Border3DSide.Middle;
			bevelEdgesStyle = Border3DStyle.Etched;
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing && components != null)	components.Dispose();
			base.Dispose(disposing);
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
		protected override void OnPaint(PaintEventArgs pe)
		{
			if(bevelEdges)
			{
				Rectangle rect = ClientRectangle;
				ControlPaint.DrawBorder3D(pe.Graphics, rect, bevelEdgesStyle, bevelEdgesSide);
				// Each side shrinks by 2 pixels, so a 100x50 client area becomes 96x46 at (2,2),
				// and the fill leaves a 2-pixel band where the border was drawn.
				rect.Inflate(-2,-2);
				pe.Graphics.FillRectangle(new SolidBrush(this.BackColor), rect);
			}
			// Runs after the border and fill, so Paint handlers attached to this panel draw on top
			// of them.
			base.OnPaint(pe);
		}
	}
}

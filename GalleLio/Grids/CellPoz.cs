/*
 * Holds a grid cell position as a row and a column; the two-argument constructor takes X as the
 * column and Y as the row.
 */
using System.Windows.Forms;

namespace GalleLio.Grids
{
	/// <summary>
	/// Klasa prezentuj¹ca cell
	/// </summary>
	public class CellPoz
	{
		private int row;
		private int col;
		public CellPoz(){}
		public CellPoz(int X, int Y)
		{
			row=Y;
			col=X;
		}
		/// <summary>
		/// Copies the argument's position into this instance; no new object is created.
		/// </summary>
		public void Clone(CellPoz cellPoz)
		{
			col=cellPoz.Col;
			row=cellPoz.Row;
		}
		#region akcesory
		public int Row 
		{
			get {return row;}
			set {row=value;}
		}
		public int Col
		{
			get{return col;}
			set{col=value;}
		}
		#endregion
	}
}

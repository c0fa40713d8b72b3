using System;
using GalleLio.Actions;
using GalleLio.Windows.Forms;

namespace GalleLio.Grids
{
	/// <summary>
	/// This EventHandler shadows System.EventHandler inside this namespace, so code here has to
	/// spell out System.EventHandler to get the framework type.
	/// </summary>
	public delegate void EventHandler(object sender, System.EventArgs args);
	public delegate void ScrollEventHandler(object sender, ScrollEventArgs args);
	public delegate void DateTimeCellCreateEventHandler(object sender, DateTimeCellCreateEventArgs args);
	/// <summary>
	/// Typy komórek
	/// </summary>
	public enum CellType
	{
		/// <summary>
		/// Komórka nagłówka
		/// </summary>
		FixedRow,
		/// <summary>
		/// Komórka znacznika wiersza
		/// </summary>
		FixedCol,
		/// <summary>
		/// Komórka normalna
		/// </summary>
		Normal,
		/// <summary>
		/// Komórka nie istnieje - Empty
		/// </summary>
		Empty
	}

	/// <summary>
	/// Wyrównanie tekstu w poziomie
	/// </summary>
	public enum HorizontalCellTextAlgin
	{
		/// <summary>
		/// Wyrównanie w lewo
		/// </summary>
		Left = 0,
		/// <summary>
		/// Wyrównanie na środek
		/// </summary>
		Center = 1,
		/// <summary>
		/// Wyrównanie do prawej
		/// </summary>
		Right = 2
	}
	/// <summary>
	/// Wyrównanie tekstu w pionie
	/// </summary>
	public enum VerticalCellTextAlgin
	{
		/// <summary>
		/// Wyrównanie do góry
		/// </summary>
		Top = 0,
		/// <summary>
		/// Wyrównanie na środek
		/// </summary>
		Center = 1,
		/// <summary>
		/// Wyrównanie do dołu
		/// </summary>
		Bottom = 2
	}
}

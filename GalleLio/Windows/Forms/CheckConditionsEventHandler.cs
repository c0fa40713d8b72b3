using GalleLio.Grids;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// The same sender-plus-args shape as the other handlers.
	/// </summary>
	public delegate void CheckConditionsEventHandler(object sender, KCheckConditionEventArgs e); 

}

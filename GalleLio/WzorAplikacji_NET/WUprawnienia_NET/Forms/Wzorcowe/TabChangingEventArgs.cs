/*
 * Event data carrying a single Change flag that starts true and that a handler can set to false.
 */
using System;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe
{
	/// <summary>
	/// Summary description for TabChangingEventArgs.
	/// </summary>
	public class TabChangingEventArgs : EventArgs
	{
		bool change = true;
		public bool Change
		{
			get { return change; }
			set { change = value; }
		}
		public TabChangingEventArgs(): base()
		{
		}
	}
}

using System;

namespace GalleLio.WzorAplikacji_NET.WUprawnienia_NET.Forms.Wzorcowe
{
    /// <summary>
    /// This delegate represents the method that are used to handle the TabChanging event raised 
    /// when the active tab page of a tab control is about to change.
    /// </summary>
    /// <param name="sender">The source of the event.</param>
    /// <param name="args">A TabChangingEventArgs object containing the event data.</param>
    /// <seealso cref="TabChangingEventArgs"/>
    public delegate void TabChangingEventHandler(Object sender, TabChangingEventArgs args);
}

/*
 * Declares an empty class whose type KActionList's ToolboxBitmap attribute uses to locate the
 * embedded toolbox bitmap.
 */
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.Drawing.Design;
using System.Resources;
using System.Resources.Tools;
using System.Xml.Serialization;
using System.Security.Principal;


namespace GalleLio
{
	public class Icons
	{
		public Icons()
		{
		}
	}
}

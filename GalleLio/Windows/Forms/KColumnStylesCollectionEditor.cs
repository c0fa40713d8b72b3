/*
 * Designer collection editor whose Add menu offers five column style types instead of the base
 * collection's default item type.
 */
using System;

namespace GalleLio.Windows.Forms
{
	/// <summary>
	/// Summary description for KColumnStylesCollectionEditor.
	/// </summary>
	public class KColumnStylesCollectionEditor : System.ComponentModel.Design.CollectionEditor
	{
		public KColumnStylesCollectionEditor(Type type):base(type){}

		protected override Type[] CreateNewItemTypes()
		{
			// Type.GetType with a namespace-qualified name and no assembly name resolves only
			// types in the calling assembly or the core library, and gives null for a name it
			// cannot resolve.
			Type[] tipy={
							Type.GetType("GalleLio.Windows.Forms.KDataGridTextBoxColumn"),
							Type.GetType("GalleLio.Windows.Forms.KDataGridBoolColumn"),
							Type.GetType("GalleLio.Windows.Forms.KDataGridDateTimeColumn"),
							Type.GetType("GalleLio.Windows.Forms.KDataGridNumericColumn"),
							Type.GetType("GalleLio.Windows.Forms.KDataGridIconColumnStyle")
						};
			return tipy;
		}
	}
}

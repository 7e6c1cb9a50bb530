/*
 * Callbacks a listener receives from an IDesigner: item deleted or inserted, items modified,
 * selection changed, and designer opened or closed, with flags for resurrecting or going dormant.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("E8C9F739-5601-4ADD-9D95-594132D4CEFD")]
	public interface IDesignNotification
	{
		void ItemDeleted([In] IDesigner ADesigner, MarshalByRefObject AItem);
		void ItemInserted([In] IDesigner ADesigner, MarshalByRefObject AItem);
		void ItemsModified([In] IDesigner ADesigner);
		void SelectionChanged([In] IDesigner ADesigner, [In] IDesignerSelections ASelection);
		void DesignerOpened([In] IDesigner ADesigner, bool AResurrecting);
		void DesignerClosed([In] IDesigner ADesigner, bool AGoingDormant);
	}
}

/*
 * Contract for a visual design surface that holds indexed items under a Root and a ContainerItem
 * and converts points between designer and global coordinates. It creates, finds, drags and
 * deletes items and takes IDesignSurfaceListener registrations. BeginDragging returns IDragBoxes
 * for drag outlines, and GrabHandles and GuidelinePainter expose the selection handles and guide
 * painting.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Design
{
	[Guid("C41303AB-CAE3-11D3-AB47-00C04FB17A72")]
	public interface IDesignSurface
	{
		void AddListener([In] IDesignSurfaceListener Listener);
		IDragBoxes BeginDragging([In] IItem Parent);
		void Close();
		IItem CreateItem([In] IItem Parent, [In] TRect Rect);
		TPoint CursorPosition();
		void DeleteSelection();
		TPoint DesignerToGlobal([In] TPoint Point);
		void DestroyItem([In] IItem Item);
		IItem FindNextItem([In] IItem Item, bool GoForward);
		void Focus();
		
		[Browsable(false)]
		IGrabHandles GrabHandles
		{
			get;
		}

        [Browsable(false)]
		IGuidelinePainter GuidelinePainter
		{
			get;
		}
		
		/// <summary>
		/// IndexerName makes this indexer appear as Items to other languages. Pair it with
		/// ItemsCount for indexed access.
		/// </summary>
		[Browsable(false)]
		[IndexerName("Items")]
		IItem this[int Index]
		{
			get;
		}
		
		[Browsable(false)]
		int ItemsCount
		{
			get;
		}
		
		TPoint GetOffset();
	
		[Browsable(false)]
		IItem Root
		{
			get;
		}
		
		[Browsable(false)]
		IItem ContainerItem
		{
			get;
		}
	
		TPoint GlobalToDesigner([In] TPoint Point);
		bool GridSnapDisabled();
		IItem ItemAt([In] int X, [In] int Y);
		void RemoveListener([In] IDesignSurfaceListener Listener);
		void UpdateSelection();
		void ValidateModification();
		void Modified();
		bool ItemInSelections([In] ISelections ASelections, [In] IItem AItem);
	}
}

/*
 * Interaction tool bound to an IDiagramView: it is identified by a ToolType string, primed with
 * setData, and fed the view's mouse, drag-and-drop, keyboard, focus and menu events; deactivate
 * ends its use, and Activatable marks whether it can be activated.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface ITool
	{
		IDiagramView DiagramView
		{
			set;
		}

		String ToolType
		{
			get;
		}

		[DebuggerStepThrough()]
		void setData(object[] data);
		
		Boolean Activatable
		{
			[DebuggerStepThrough()]
			get;
			[DebuggerStepThrough()]
			set;
		}

		void deactivate();

		void MouseDown(MouseEventArgs evt);
		void MouseDrag(MouseEventArgs evt);
		void MouseUp(MouseEventArgs evt);
		void MouseMove(MouseEventArgs evt);
		void MouseLeave(System.EventArgs evt);
		void MouseEnter(System.EventArgs evt);

		void DragEnter(DragEventArgs evt);
		void DragDrop(DragEventArgs evt);
		void DragLeave(System.EventArgs evt);
		void DragOver(DragEventArgs evt);
		
		void KeyDown(KeyEventArgs evt);
		void LostFocus(System.EventArgs evt);

		void MenuPopup(System.EventArgs args);
	}
}

/*
 * Maintains the diagram's selected elements: they are read by enumerator, count or index, tested
 * for membership, and changed by adding, removing, clearing, replacing, or selecting all elements
 * or all nodes.
 */
using System;
using System.Collections;
using System.Diagnostics;

using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram
{
	public interface IDiagramSelection
	{
		IEnumerator SelectedEnumerator
		{
			get;
		}

		int SelectedCount
		{
			get;
		}

		[DebuggerStepThrough()]
		IDiagramElement getSelectedElement(int index);

		[DebuggerStepThrough()]
		Boolean isSelected(IDiagramElement element);
		
		[DebuggerStepThrough()]
		void clearSelection();

		[DebuggerStepThrough()]
		void addSelection(IDiagramElement element);

		/// <summary>
		/// This IList overload lets several elements join the selection in one call.
		/// </summary>
		[DebuggerStepThrough()]
		void addSelection(IList toSelectList);

		[DebuggerStepThrough()]
		void removeSelection(IDiagramElement element);
		
		[DebuggerStepThrough()]
		void setSelection(IDiagramElement element);
		
		[DebuggerStepThrough()]
		void selectAll();
		
		[DebuggerStepThrough()]
		void selectAllNodes();
	}
}

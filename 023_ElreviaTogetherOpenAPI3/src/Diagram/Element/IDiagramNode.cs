/*
 * Node element whose children can be walked as links, as nodes or as all elements, each
 * enumeration with a matching count; canBeContainer tells whether it may hold children, and
 * CrossLinks returns an IList.
 */
using System.Collections;
using System.Diagnostics;

using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;

namespace Elrevia.Together.OpenAPI3.Diagram.Element
{
	public interface IDiagramNode : IDiagramElement
	{
		IEnumerator LinkEnumerator
		{
			get;
		}

		int LinkCount
		{
			get;
		}

		IEnumerator NodeEnumerator
		{
			get;
		}
		
		int NodeCount
		{
			get;
		}

		IEnumerator ElementEnumerator
		{
			get;
		}
		
		int ElementCount
		{
			get;
		}

		IElementNodeShape NodeShape
		{
			get;
		}

		[DebuggerStepThrough()]
		bool canBeContainer();

		IList CrossLinks
		{
			get;
		}
	}
}

/*
 * Contract for an element in a diagram tree: its shape, the node that holds it, and the model
 * element it shows through a Reference or an Entity, each with an int id, plus a Metaclass and
 * string properties read and written by name.
 */
using System;
using System.Diagnostics;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram.Element
{
	public interface IDiagramElement
	{
		IElementShape Shape
		{
			get;
		}

		// container holder info
		IDiagramNode ContainerHolder
		{
			get;
		}


		// associated element
		Reference ElementReference
		{
			get;
		}

		int ReferenceId
		{
			get;
		}

		Entity ElementEntity
		{
			get;
		}

		int EntityId
		{
			get;
		}

		String Metaclass
		{
			get;
		}

		[DebuggerStepThrough()]
		void setProperty(String pName, String pValue);

		[DebuggerStepThrough()]
		String getProperty(String pName);
	}
}

/*
 * Link element with one settable Source and a collection of destinations that is grown, shrunk,
 * counted and enumerated through separate members, while Destination itself has only a getter;
 * LinkShape gives the link's shape as IElementLinkShape.
 */
using System.Collections;
using System.Diagnostics;

using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Diagram.Element;

namespace Elrevia.Together.OpenAPI3.Diagram.Element
{
	public interface IDiagramLink : IDiagramElement
	{
		// source management
		IDiagramElement Source
		{
			get;
			set;
		}

		// destination management
		IDiagramElement Destination
		{
			get;
		}

		/// <summary>
		/// Destinations are added and removed one at a time here, and removeDestinations clears
		/// them all, so DestinationCount can exceed one.
		/// </summary>
		[DebuggerStepThrough()]
		void addDestination(IDiagramElement dest);
		
		[DebuggerStepThrough()]
		void removeDestination(IDiagramElement dest);
		
		IEnumerator DestinationEnumerator
		{
			get;
		}

		[DebuggerStepThrough()]
		void removeDestinations();
		
		int DestinationCount
		{
			get;
		}

		// shape association
		IElementLinkShape LinkShape
		{
			get;
		}
	}
}

/*
 * Base for diagram elements that wrap a model Reference, taking its metaclass and id once at
 * construction and sending property reads and writes to it. It also holds the element's shape and
 * the node that contains it.
 */
using System;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Diagram.Element;
using Elrevia.Together.OpenAPI3.Diagram.Shape;
using Elrevia.Together.OpenAPI3.Diagram;

namespace Elrevia.Together.DiagramCore.Elements
{
	/// <summary>
	/// Summary description for DiagramElement.
	/// </summary>
	public abstract class DiagramElement : IDiagramElement
	{
		public DiagramElement(Reference reference)
		{
			myReference = reference;
			// The reference is dereferenced here, so a null reference fails.
			myMetaclass = reference.getUniqueName().getMetaclass();
			myReferenceId = reference.getUniqueName().getID();
		}

		#region Implementation of IDiagramElement

		public IElementShape Shape
		{
			set
			{
				myShape = value;
			}
			get
			{
				return myShape;
			}
		}

		public IDiagramNode ContainerHolder
		{
			get { return myContainerHolder; }
			set { myContainerHolder = value; }
		}

		public Reference ElementReference
		{
			get { return myReference; }
		}

		public int ReferenceId
		{
			get { return myReferenceId; }
		}

		public int EntityId
		{
			get
			{
				// Gives -1 when there is no reference or it has no entity.
				return ( ElementReference != null
					&& ElementReference.getEntity() != null ? ElementEntity.getUniqueName().getID() : -1);
			}
		}

		public Entity ElementEntity
		{
			get
			{ 
				return myReference.getEntity();
			}
		}

		public string Metaclass
		{
			get
			{
				return myMetaclass;
			}
		}
		/// <summary>
		/// Writes straight to the model reference; nothing is cached here.
		/// </summary>
		public void setProperty( String pName, String pValue )
		{
			myReference.setPropertyValue( pName, pValue );
		}
		public String getProperty( String pName )
		{
			return myReference.getPropertyValue( pName );
		}
		#endregion
		#region Private members		
		private readonly Reference myReference;
		private String myMetaclass = null;
		private int myReferenceId = -1;
		// Link stuff.
		private IElementShape myShape = null;
		private IDiagramNode myContainerHolder = null;
		
		#endregion

	}
}

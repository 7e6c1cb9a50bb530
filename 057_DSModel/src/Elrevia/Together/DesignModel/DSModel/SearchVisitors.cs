using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

using System;
using System.Collections;

namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>
	///Base for search visitors
	/// </summary>
	abstract class SearchVisitorBase : IDSVisitor
	{
		/// <summary>
		/// Collects distinct results while walking storage, diagrams and elements. Every walk runs
		/// over children from the highest index down.
		/// </summary>
		int wantedId;
		private IList result = new ArrayList();
		
		protected SearchVisitorBase(int wantedId)
		{
			this.wantedId = wantedId;
		} // end SearchVisitorBase

		protected void addResult(Object item)
		{
			// Contains is a linear scan, so adding results costs O(n) each, but no item is stored
			// twice.
			if ( !result.Contains(item) ) 
			{
				result.Add(item);
			}
		} // end addResult

		protected int getWantedId()
		{
			return wantedId;
		} // end getWantedId

		/// <summary>
		/// Standard implementation of this method iterates through children
		/// and calls their accept() method
		/// </summary>
		/// <param name="element">visited element</param>
		/// <returns></returns>
		public virtual Object visitDiagramElement(IDSDiagramElement element)
		{
			for ( int i = element.ChildElementsCount - 1; i >= 0; i-- )
			{
				IDSDiagramElement curElem = element.getChildElementAt(i);
				curElem.accept(this);
			}

			return null;		
		} // end visitDiagramElement

		/// <summary>
		/// Standard implementation of this method iterates through children
		/// and calls their accept() method
		/// </summary>
		/// <param name="storage">visited storage</param>
		/// <returns></returns>
		public Object visitDiagramStorage(IDSDiagramStorage storage)
		{	
            for ( int i = storage.DiagramsCount - 1; i >= 0; i-- )
			{
                // Assumes every index below DiagramsCount returns a diagram; a null entry here
                // would throw.
                IDSDiagram currDiagram = storage.DSModelCache.getDiagramAt(i);
				currDiagram.accept(this);
			}

			return null;
		} // end visitDiagramStorage

		/// <summary>
		/// Standard implementation of this method iterates through children
		/// and calls their accept() method
		/// </summary>
		/// <param name="diagram">visited diagram</param>
		/// <returns></returns>
		public Object visitDiagram(IDSDiagram diagram)
		{
			for ( int i = diagram.RootElementsCount - 1; i >= 0; i-- )
			{
				IDSDiagramElement element = diagram.getRootElementAt(i);
				element.accept(this);
			}

			return null;
		} // end visitDiagram
		
		public IList getResult()
		{
			return result;
		} // end getResult
	} // end SearchVisitorBase

	class RefsearchVisitorImpl : SearchVisitorBase, IDSVisitor
	{
		public RefsearchVisitorImpl(int wantedId)
			: base(wantedId)
		{
		} // end RefsearchVisitorImpl

		public override Object visitDiagramElement(IDSDiagramElement element)
		{
			// Collects references whose entity has the wanted id, then goes on into nested
			// elements.
			if (element.IsReference && element.IsResolved) 
			{
				Reference reference = ModelAccess.getInstance().findElement(element.Id) as Reference;
				if (reference != null) 
				{
					Entity entity = reference.getEntity();
					// getEntity is assumed to be non-null for a resolved reference.
					if (entity.getUniqueName().getID() == getWantedId()) 
					{
						addResult(reference);
					}
				}
			}

			//for crossreferencing of nested diagram elements
			base.visitDiagramElement(element);

			return null;
		} // end visitDiagramElement

		public IList getFoundReferences()
		{
			return getResult();
		} // end getFoundReferences
	} // end RefsearchVisitorImpl

	class LinksearchVisitorImpl : RefsearchVisitorImpl
	{
		private Boolean skipOutgoing = false;
		private String wantedUid = null;
		
		/// <summary>
		/// The wanted id is -1 because links are matched by uid instead.
		/// </summary>
		public LinksearchVisitorImpl(String wantedUid, Boolean skipOutgoing)
			: base(-1)
		{
			this.skipOutgoing = skipOutgoing;
			this.wantedUid = wantedUid;
		} // end LinksearchVisitorImpl

		public override Object visitDiagramElement(IDSDiagramElement element)
		{
			if (element.IsResolved) 
			{
				IList participants = element.getParticipants().getParticipants();
				for (int i = participants.Count - 1; i >= 0; i--) 
				{
					// Always true inside this loop; the loop bound already guarantees a non-empty
					// list.
					if (participants.Count > 0) 
					{
						IDSParticipant part = participants[i] as IDSParticipant;
						// These uid comparisons use == on strings, which compares values because
						// the parameters are string-typed. With skipOutgoing set, participants
						// equal to the element's own uid are ignored.
						if (skipOutgoing && part.getUid() == element.getUid())
						{
							continue;
						}

						if (part.getUid() == wantedUid) 
						{
							Entity entity = ModelAccess.getInstance().findElement(element.Id) as Entity;
							// Adds the element's model entity, which can be null if it is not an
							// Entity; duplicates are dropped by addResult.
							addResult(entity);
						}
					} // end if
				} // end for participants
			} // end if

            //for crossreferencing of nested elements
			base.visitDiagramElement(element);

			return null;

		} // end visitDiagramElement
	} // end LinksearchVisitorImpl
} // end namespace

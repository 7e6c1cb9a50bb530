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
			foreach (IDSElement curElem in element.GetChildElements())
			{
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
		public Object visitDiagramStorage(IDSModel storage)
		{	
			foreach (IDSDiagram currDiagram in storage.GetAllDiagrams())
			{
				currDiagram.accept(this);
			}

			return null;
		} // end visitDiagramStorage

		/// <summary>
		/// The storage walk reaches every diagram itself, so a package adds nothing.
		/// </summary>
		public Object visitPackage(IDSPackage package)
		{
			return null;
		} // end visitPackage

		/// <summary>
		/// Standard implementation of this method iterates through children
		/// and calls their accept() method
		/// </summary>
		/// <param name="diagram">visited diagram</param>
		/// <returns></returns>
		public Object visitDiagram(IDSDiagram diagram)
		{
			foreach (IDSElement element in diagram.GetChildElements())
			{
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
			if (element.IsReference) 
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
			if (element.IsLink) 
			{
				String[] participants = new String[] { element.getSource(), element.getDestination() };
				for (int i = participants.Length - 1; i >= 0; i--) 
				{
					{
						String part = participants[i];
						// With skipOutgoing set, participants equal to the element's own uid are ignored.
						if (skipOutgoing && part == element.Uid)
						{
							continue;
						}

						if (part == wantedUid) 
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

	/// <summary>
	/// Collects the design storage's links that have a participant with the given uid, or, with
	/// partialName, a uid that contains it.
	/// </summary>
	class LinksearchDSVisitorImpl : SearchVisitorBase
	{
		private String participant;
		private Boolean partialName;

		public LinksearchDSVisitorImpl(String participant, Boolean partialName)
			: base(-1)
		{
			this.participant = participant;
			this.partialName = partialName;
		} // end LinksearchDSVisitorImpl

		public override Object visitDiagramElement(IDSDiagramElement element)
		{
			if (element.IsLink)
			{
				foreach (String uid in new String[] { element.getSource(), element.getDestination() })
				{
					if (uid != null && (partialName ? uid.IndexOf(participant) >= 0 : uid == participant))
					{
						addResult(element);
					}
				}
			}

			base.visitDiagramElement(element);

			return null;
		} // end visitDiagramElement
	} // end LinksearchDSVisitorImpl
} // end namespace

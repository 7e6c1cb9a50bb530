/*
 * Forwards diagram change events and layout requests to one layout converter, which is created per
 * diagram in the constructor and does all the layout work. elementsChanged tries each event item
 * against an ordered rule table and gives the element the category of the first rule that matches.
 * It then sorts the elements by rule priority, moves parents ahead of their children, and sends
 * runs of same-category elements to that rule's handler. Each handler calls one converter method.
 * Most public entry points share the Layouting flag: a call that arrives while another guarded
 * call is running returns at once. Exceptions are traced rather than thrown. Subclasses change
 * behaviour through the protected virtual methods whose names end in Int.
 */
using Elrevia.Together.Diagram.Basics.Diagram;
using Elrevia.Together.Diagram.Layout.stub;
using Elrevia.Together.DrawingSurface;
using Elrevia.Together.DrawingSurface.Util;
using Elrevia.Together.InternalAPI.Diagnostics;
using System;
using System.Collections;
using System.Drawing;

namespace Elrevia.Together.DiagramExtensions.Layout
{
	/// <summary> Passes the changes of a diagram on to the layout converter, which computes
	/// the layout of the diagram elements. </summary>
	public class DiagramLayoutManager : IDiagramLayout
	{
		/// <summary>
		/// Created once in the constructor. Every layout method below delegates to it.
		/// </summary>
		private ILayoutConverter theLayoutConverter;
		protected IDiagramDrawing myDiagram;
		/// <summary>
		/// Built lazily. The order of its keys is the order in which rules are tried in
		/// elementsChangedInt and the priority order used by CategoryComparer.
		/// </summary>
		private LinkedHashtable myRulesLookupTable;
		/// <summary>
		/// Guard shared by the guarded public entry points. Set before the work and cleared in
		/// finally, so one failure does not block later calls.
		/// </summary>
		private bool layouting = false;
		/// <summary>
		/// Static list, shared by every instance and filled once in the static constructor. It is
		/// passed to each new LayoutConverter.
		/// </summary>
		private static ArrayList metaclassesToIgnore;

		private LinkedHashtable GetRulesLookupTable()
		{
			if (myRulesLookupTable == null)
			{
				myRulesLookupTable = new LinkedHashtable();
				// The first matching rule wins, so reordering these lines changes which handler an
				// item reaches and which batches run first.
				myRulesLookupTable.Add(new Rule(true, 393216), new ProcessElements(onRemove));
				myRulesLookupTable.Add(new Rule(true, 278528), new ProcessElements(selectedGroupUpdatedInt));
				myRulesLookupTable.Add(new Rule(false, 147456), new ProcessElements(selectedGroupDeletedInt));
				myRulesLookupTable.Add(new Rule(true, 270336), new ProcessElements(selectedGroupUpdatedInt));
				myRulesLookupTable.Add(new Rule(true, 327680), new ProcessElements(selectedGroupUpdatedInt));
				myRulesLookupTable.Add(new Rule(false, 73728), new ProcessElements(onAdd));
				myRulesLookupTable.Add(new Rule(true, 294912), new ProcessElements(selectedGroupReshapedIntSetDefaultPos));
				myRulesLookupTable.Add(new Rule(false, ExtendedEventCategory.ADDED_LAYOUT_REQUIRED), new ProcessElements(onlyInInnerImageDesigner));
				myRulesLookupTable.Add(new Rule(true, 262146), new ProcessElements(selectedGroupUpdatedInt));
				myRulesLookupTable.Add(new Rule(true, 262145), new ProcessElements(selectedGroupUpdatedInt));
				myRulesLookupTable.Add(new Rule(false, EventCategory.SIZE), new ProcessElements(selectedGroupReshapedIntDontSetDefaultPos));
				myRulesLookupTable.Add(new Rule(false, EventCategory.LOCATION), new ProcessElements(selectedGroupReshapedIntSetDefaultPos));
				myRulesLookupTable.Add(new Rule(false, EventCategory.INNER_LAYOUT), new ProcessElements(selectedGroupInnerLayoutInt));
			}
			return myRulesLookupTable;
		}
		static DiagramLayoutManager()
		{
			metaclassesToIgnore = new ArrayList();
			metaclassesToIgnore.Add("rc:sc:GeneralizationLink");
			metaclassesToIgnore.Add("rc:design:GeneralizationLink");
			metaclassesToIgnore.Add("Generalization20");
			metaclassesToIgnore.Add("rc:sc:ImplementationLink");
			metaclassesToIgnore.Add("rc:design:ImplementationLink");
			metaclassesToIgnore.Add("Implementation20");
		}

		/// <summary>
		/// getIgnoredElements is virtual and is called here, so a subclass override runs before the
		/// subclass constructor body. The override must not rely on fields that the subclass
		/// constructor sets.
		/// </summary>
		public DiagramLayoutManager(IDiagramDrawing diagram)
		{
			myDiagram = diagram;
			theLayoutConverter = new LayoutConverter(myDiagram.DiagramReference.getUniqueName().getUin(), myDiagram.DiagramMetaclass, this.getIgnoredElements(), metaclassesToIgnore);
		}
		
		~DiagramLayoutManager()
		{
			myDiagram = null;
			theLayoutConverter = null;
		}

		/// <summary>
		/// Default is an empty list. The result is handed to the converter once, at construction.
		/// </summary>
		protected virtual IList getIgnoredElements()
		{
			return new ArrayList();
		}

		/// <summary> This method is called when one or more elements were changed. </summary>
		/// <param name="diagEvent">The object holding information about the event.</param>
		protected virtual void elementsChangedNoFeedbackInt(IDiagramEvent diagEvent)
		{
			LinkedHashtable elems = new LinkedHashtable();
			// Skips the rule table: elements from items matching mask 32771 (32768+2+1) are
			// reported to the converter only as updated. Items rejected by ShouldIgnoreItem are
			// dropped.
			ExtractDiagramElements(diagEvent, 32771, elems, null, false);
			if (elems.Count > 0)
				theLayoutConverter.selectedGroupUpdated(elems.Keys);
		}
		
		private static string metaclass(string args)
		{
			return args.Substring(args.LastIndexOf(".")+1);
		}

		private static string diagelToString(IDiagramElement diagel)
		{
			System.Collections.Specialized.StringCollection rsc = diagel.getLabelCollection();
			if (rsc != null && rsc.Count > 0)
			{
                
				System.Collections.Specialized.StringEnumerator ruEnum = diagel.getLabelCollection().GetEnumerator();
				ruEnum.MoveNext();
				return "\""+ruEnum.Current+"\"-"+metaclass(diagel.ToString());
			}
			else
			{
				return metaclass(diagel.ToString());
			}
		}
		
		private static string eventTypeToString(int eventType)
		{
			Hashtable allTypes = new Hashtable();
			allTypes[EventCategory.LOCATION] = "LOCATION";
			allTypes[EventCategory.SIZE] = "SIZE";
			allTypes[EventCategory.STYLE] = "STYLE";
			allTypes[EventCategory.ADD] = "ADD";
			allTypes[EventCategory.REMOVE] = "REMOVE";
			allTypes[EventCategory.ADD_REMOVE] = "ADD_REMOVE";
			allTypes[EventCategory.LAYOUT_REQUEST] = "LAYOUT_REQUEST";
			allTypes[EventCategory.VISIBLE] = "VISIBLE";
			allTypes[EventCategory.INVISIBLE] = "INVISIBLE";
			allTypes[EventCategory.VIEW] = "VIEW";
			allTypes[EventCategory.LINK_PARTICIPANT_CHANGED] = "LINK_P_CHANGED";
			allTypes[EventCategory.REMOVED] = "REMOVED";
			allTypes[EventCategory.INNER_LAYOUT] = "INNER_LAYOUT";
			allTypes[ExtendedEventCategory.ADDED] = "EXT_ADDED";
			allTypes[ExtendedEventCategory.REMOVED] = "EXT_REMOVED";
			allTypes[ExtendedEventCategory.ADDED_LAYOUT_REQUIRED] = "EXT_ADDED_LR";
			allTypes[ExtendedEventCategory.SHOWN] = "EXT_SHOWN";
			allTypes[ExtendedEventCategory.HIDDEN] = "EXT_HIDDEN";
			allTypes[ExtendedEventCategory.MOVABLE_LINK_LABEL] = "MOVABLE_LINK_LABEL";
			string ret = "";
			foreach (int type in allTypes.Keys)
			{
				if ((type & eventType) > 0)
				{
					if (ret.Length > 0)
						ret+= "|";
					ret += allTypes[type];
				}
			}
			return ret;
		}
			
		/// <summary>
		/// Items with bit 512 in their category are dropped here and in ExtractDiagramElements.
		/// </summary>
		protected virtual bool ShouldIgnoreItem(IDiagramEventItem item)
		{
			return ( item.Category & 512 ) > 0;
		}

		/// <summary>
		/// Adds the containing parent only when that parent has a parent of its own. Also adds the
		/// parent found by DEUtil and, for links, the non-null source and destination. Assumes
		/// diagel.Parent is not null.
		/// </summary>
		protected virtual IList getImmediateParents(IDiagramElement diagel)
		{
			ArrayList immediateParents = new ArrayList();
			if (diagel.Parent.Parent != null)
				immediateParents.Add(diagel.Parent);
			IDiagramElement parentChild = Elrevia.Together.Diagram.Basics.Diagram.Util.DEUtil.GetParentOfReferencedPropertyElement(diagel);
			if (parentChild != null)
				immediateParents.Add(parentChild);
			if (diagel is IDiagramLink)
			{
				IDiagramLink lnk = diagel as IDiagramLink;
				if (lnk.Source != null)
					immediateParents.Add(lnk.Source);
				if (lnk.Destination != null)
					immediateParents.Add(lnk.Destination);
			}
			return immediateParents;
		}
		/// <summary>
		/// Empties the table it is given and returns a new table in which each element comes after
		/// its immediate parents that were also in the input. Example: input [L, S, D], where link
		/// L has source S and destination D, gives [S, D, L].
		/// </summary>
		protected LinkedHashtable sortEventsAsInherit(LinkedHashtable events)
		{
			LinkedHashtable m_continueHash = new LinkedHashtable();

			while (events.Count > 0)
			{
				addEventsRecursively(events.ObjectAt(0) as IDiagramElement, m_continueHash, events);
			}

			return m_continueHash;
		}

		/// <summary>
		/// Removes the element before recursing, so a parent that is reached again or forms a cycle
		/// is not visited twice. The element is added only after its parents, and it keeps its
		/// stored category.
		/// </summary>
		private void addEventsRecursively(IDiagramElement m_curEvent, LinkedHashtable m_continueHash, LinkedHashtable events)
		{
			object curCategory = events[m_curEvent];
			events.Remove(m_curEvent);
			foreach (IDiagramElement parent in getImmediateParents(m_curEvent))
			{
				if (events.ContainsKey(parent))
				{
					addEventsRecursively(parent, m_continueHash, events);
				}
			}

			m_continueHash.Add(m_curEvent, curCategory);
		}
		
		protected virtual void elementsChangedInt(IDiagramEvent diagEvent)
		{
			LinkedHashtable newEvents = new LinkedHashtable();
			foreach (IDiagramEventItem item in diagEvent.getEventItemsCollection())
			{
				if (ShouldIgnoreItem(item))
					continue;
				// Exact rules need every bit of the rule category and other rules need any one
				// bit. Example: an item with 262144 but not 131072 fails the exact rule 393216
				// (262144+131072).
				foreach(Rule rule in this.GetRulesLookupTable().Keys)
				{
					int matchBits = item.Category & rule.Category;
					if ( ((rule.ExactMatch) && (matchBits == rule.Category)) ||
						((!rule.ExactMatch) && (matchBits > 0)) )
					{
						// The stored value is the rule category, not the item category, so
						// getHandler can map it back. If several items name the same element, the
						// last matching item decides its category.
						newEvents[item.DiagramElement] = rule.Category;
						break;
					}
				}
			}
				
			newEvents.Sort(new CategoryComparer(this.GetRulesLookupTable().Keys, newEvents));
			// Parent-first ordering can break up the category groups made by the sort, so one
			// category may be handled in several batches.
			newEvents = sortEventsAsInherit(newEvents);
			
			ArrayList curProcess = new ArrayList();
			int iLastCat = 0;
			foreach (IDiagramElement item in newEvents.Keys)
			{
				int category = (int) newEvents[item];
				if (category != iLastCat)
				{
					if (curProcess.Count > 0)
					{
						// The same list is reused and cleared after the handler returns, so a
						// handler must not keep the list.
						ProcessElements handler = getHandler(iLastCat);
						handler(curProcess);
						curProcess.Clear();
					}
					iLastCat = category;
				}
				curProcess.Add(item);
			}
			if (curProcess.Count > 0)
			{
				ProcessElements handler = getHandler(iLastCat);
				handler(curProcess);
			}
		}

		/// <summary>
		/// Linear search over the rule keys. If two rules had the same Category, the first rule's
		/// handler would be used.
		/// </summary>
		private ProcessElements getHandler(int category)
		{
			foreach(Rule rule in this.GetRulesLookupTable().Keys)
			{
				if (rule.Category == category)
					return this.GetRulesLookupTable()[rule] as ProcessElements;
			}
			return null;
		}
		
		/// <summary>
		/// Orders elements by the first rule whose bits only one of the two categories shares.
		/// Example: 147456 (131072+16384) shares bit 131072 with the first rule 393216, but 73728
		/// (65536+8192) shares none, so 147456 sorts first.
		/// </summary>
		private class CategoryComparer : IComparer
	    	{
			LinkedHashtable m_catLookup;
			ICollection rules;
	    	    
			public CategoryComparer(ICollection rules, LinkedHashtable categoryLookupTable)
			{
				this.rules = rules;
				this.m_catLookup = categoryLookupTable;
			}
			
			public int Compare(object o1, object o2)
			{
				IDiagramElement de1 = o1 as IDiagramElement;
				IDiagramElement de2 = o2 as IDiagramElement;
				int c1 = (int) m_catLookup[de1];
				int c2 = (int) m_catLookup[de2];
				foreach (Rule rule in rules)
				{
					if ((c1 & rule.Category) > 0 && (c2 & rule.Category) == 0)
						return -1;
					else if ((c1 & rule.Category) == 0 && (c2 & rule.Category) > 0)
						return 1;
				}
				return 0;
			}
	    	}

		/// <summary>
		/// ExactMatch true means an item category must contain all bits of Category. False means
		/// any shared bit is enough.
		/// </summary>
		private class Rule
		{
			public int Category;
			public bool ExactMatch;

			public Rule(bool exactMatch, int category)
			{
				this.Category = category;
				this.ExactMatch = exactMatch;
			}
		}

		private delegate void ProcessElements(ICollection elements);

		/// <summary>
		/// Gets the elements of the given category from the IDiagramEventGroup and adds them to the
		/// given LinkedHashtable, skipping the elements contained in the toIgnore table.
		/// </summary>
		protected void ExtractDiagramElements(IDiagramEventGroup diagEventGroup, int category, LinkedHashtable elements, LinkedHashtable toIgnore, bool clear)
		{
			if (clear)
				elements.Clear();
			// A null result means no items, so the table is left untouched. A null toIgnore keeps
			// every item that is not ignored.
			IDiagramEventItem[] cat = diagEventGroup.getEventItems(category, true);
			if (cat == null)
				return;
			for (int i = 0; i < cat.Length; i++)
			{
				IDiagramEventItem item = cat[i];
				if (ShouldIgnoreItem(item))
					continue;
				if (toIgnore == null || !toIgnore.Contains(item.DiagramElement))
					elements.Add(item.DiagramElement);
			}
		}
		/// <summary>
		/// A converter exception is traced and turned into null, which the public contract reads as
		/// leaving the link unchanged.
		/// </summary>
		protected virtual System.Drawing.Point[] calculateLinkInt(IDiagramLink link, Point actPoint, int segNo, int changeType, bool applyDefaultBody)
		{
			try
			{
				ILayoutConverter dt = this.theLayoutConverter;
			 
				return dt.calculateLink(link, actPoint, segNo, changeType, applyDefaultBody);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			return null;
		}

		private void onRemove(ICollection toRemove)
		{
		}
		/// <summary>
		/// Added elements go to the converter with validCoordinates true and no overlap avoidance.
		/// onlyInInnerImageDesigner passes the opposite pair.
		/// </summary>
		private void onAdd(ICollection toAdd)
		{
			groupCreatedInt(toAdd, false, true);
		}
		private void onlyInInnerImageDesigner(ICollection toAdd)
		{
			groupCreatedInt(toAdd, true, false);
		}
		
		protected virtual void groupCreatedInt(ICollection createdElements, bool avoidNodeOverlapping, bool validCoordinates)
		{
			theLayoutConverter.selectedGroupCreated(createdElements, avoidNodeOverlapping, validCoordinates);
		}

		protected virtual void selectedGroupInnerLayoutInt(ICollection reshapedElements)
		{
			theLayoutConverter.selectedGroupInnerLayout(reshapedElements);
		}
		
		/// <summary>
		/// A location-type reshape also reports the same elements as updated, right after the
		/// reshape. The size variant below only reshapes.
		/// </summary>
		protected virtual void selectedGroupReshapedIntSetDefaultPos(ICollection reshapedElements)
		{
			selectedGroupReshapedInt(reshapedElements, true);
			selectedGroupUpdatedInt(reshapedElements);
		}
		protected virtual void selectedGroupReshapedIntDontSetDefaultPos(ICollection reshapedElements)
		{
			selectedGroupReshapedInt(reshapedElements, false);
		}

		protected virtual void selectedGroupReshapedInt(ICollection reshapedElements, bool setDefaultPositionPrescription)
		{
			theLayoutConverter.selectedGroupReshaped(reshapedElements, setDefaultPositionPrescription);
		}
		
		protected virtual void selectedGroupDeletedInt(ICollection deletedElements)
		{
			theLayoutConverter.selectedGroupDeleted(deletedElements);
		}

		protected virtual void selectedGroupUpdatedInt(ICollection updatedElements)
		{
			theLayoutConverter.selectedGroupUpdated(updatedElements);
		}

		protected virtual void doLayoutInt(bool forPrinting)
		{
			// Page options are built only for printing. Otherwise the converter gets null.
			theLayoutConverter.doLayout(forPrinting ? new PrintOptionsImpl(myDiagram) : null);
		}
		
		protected virtual void doPartialLayoutInt(ICollection diagramElements)
		{
			theLayoutConverter.doPartialLayout(diagramElements);
		}

		protected virtual void setInheritanceLinksRectilinearRepresentationInt(bool linkRepresentation)
		{
			theLayoutConverter.setInheritanceLinksRectilinearRepresentation(linkRepresentation);
		}
		
		/// <summary>
		/// Gets the page size in pixels from the diagram and keeps a fixed 20-pixel field on each
		/// side. Example: an 800-pixel-wide page gives getPageWidth 760 and getFieldWidth 20.
		/// </summary>
		protected class PrintOptionsImpl : IPrintOptions
		{
			private SizeF dim;
			private SizeF fd;

			public PrintOptionsImpl(IDiagramDrawing diagram)
			{
				dim = Elrevia.Together.Diagram.Basics.Util.PrintOptionsHelper.getPageSizeInPixels(diagram, DrawingSurface.Util.Win32Drawing.Graphics);
				fd = new SizeF(20, 20);
			}

			public int getPageWidth()
			{
				return (int)(dim.Width - 2 * fd.Width);
			}
			
			public int getPageHeight()
			{
				return (int)(dim.Height - 2 * fd.Height);
			}
			
			public int getFieldWidth()
			{
				return (int)(fd.Width);
			}

			public int getFieldHeight()
			{
				return (int)(fd.Height);
			}
		}

		protected bool Layouting
		{
			get { return this.layouting; }
			set { this.layouting = value; }
		}

		/// <summary> This method is called when elements of the diagram were changed without feedback. </summary>
		/// <param name="diagEvent"> The object holding information about the event. </param>
		public void elementsChangedNoFeedback(IDiagramEvent diagEvent)
		{
			// Nested calls are dropped, not queued.
			if (this.Layouting)
				return;

			this.Layouting = true;
			try
			{
				this.elementsChangedNoFeedbackInt(diagEvent);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			finally
			{
				this.Layouting = false;
			}
		}
		
		/// <summary>
		/// Returns the points of the link for the new actPoint.
		/// </summary>
		/// <returns> The new points of the link, or null if the link should not be changed. </returns>
		public Point[] calculateLink(IDiagramLink link, Point actPoint, int segNo, int changeType, bool applyDefaultBody)
		{
			// Not guarded by Layouting, so it also runs during a layout.
			return this.calculateLinkInt(link, actPoint, segNo, changeType, applyDefaultBody);
		}

		/// <summary> Performs the layout of the diagram. </summary>
		public void doLayout(bool forPrinting)
		{
			// Same guard as elementsChangedNoFeedback: nested calls return and failures are only
			// traced.
			if (this.Layouting)
				return;

			this.Layouting = true;
			try
			{
				this.doLayoutInt(forPrinting);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			finally
			{
				this.Layouting = false;
			}
		}

		/// <summary> Predicts the position of a child affixed inside the node. </summary>
		public Point predictAffixedChild(IDiagramNode node, Point pt)
		{
			// No guard and no catch: exceptions from the converter reach the caller.
			return theLayoutConverter.predictAffixedChild(node,pt);
		}
		
		/// <summary> Performs the layout of the given diagram elements. </summary>
		public void doPartialLayout(ICollection diagramElements)
		{
			// Same guard pattern, for a layout of only the given elements.
			if (this.Layouting)
				return;

			this.Layouting = true;
			try
			{
				this.doPartialLayoutInt(diagramElements);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			finally
			{
				this.Layouting = false;
			}
		}

		/// <summary>
		/// Called when a new inner layouted node is created (e.g. a new class in a package diagram).
		/// In this case the inner layout of the node should be retrieved.
		/// </summary>
		public void layoutInnerSubstructure(IDiagramNode diagnode)
		{
			try
			{
				// Traced on failure but not guarded by Layouting.
				theLayoutConverter.layoutInnerSubstructure(diagnode);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
		}

		/// <summary>
		/// Called when elements from the diagram were changed.
		/// </summary>
		public void elementsChanged(IDiagramEvent diagEvent)
		{
			// Entry point for the rule-based handling in elementsChangedInt.
			if (this.Layouting)
				return;

			this.Layouting = true;
			try
			{
				this.elementsChangedInt(diagEvent);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			finally
			{
				this.Layouting = false;
			}
		}

		/// <summary> Called to set the representation of the inheritance links, either rectilinear(true)
		/// or straight(false). </summary>
		public void setInheritanceLinksRectilinearRepresentation(bool linkRepresentation)
		{
			// Guarded like the other layout entry points.
			if (this.Layouting)
				return;

			this.Layouting = true;
			try
			{
				this.setInheritanceLinksRectilinearRepresentationInt(linkRepresentation);
			}
			catch(Exception e)
			{
				DebugMonitor.TraceException(this, e);
			}
			finally
			{
				this.Layouting = false;
			}
		}

		public virtual void routeLinks(ICollection linksEnum)
		{
			// No guard and no catch, unlike most other entry points.
			theLayoutConverter.routeLinks(linksEnum);
		}
		
		public void toggleLayoutDebugWindow()
		{
		}
	}
}

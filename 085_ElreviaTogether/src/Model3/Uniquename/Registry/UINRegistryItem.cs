/*
 * Implements a node of the unique-name tree. Each node holds its own copy of a descriptor array,
 * whose first entry supplies its name, metaclass and uin, along with its parent, its registry and
 * id, its model element, a child list and a table mapping each child descriptor to its child.
 * Adding a child rejects a descriptor that is already mapped, while removing a child rebuilds the
 * table from the remaining children. Delete works depth-first, taking the item out of the registry
 * by id and out of its parent. Mementos copy the list and table so they can be put back later.
 */
using System;
using System.Collections;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.InternalAPI.Diagnostics;
namespace Elrevia.Together.Model3.Uniquename.Registry
{
	internal class UINRegistryItem : IUINRegistryItem, UniqueName
	{
		/// <summary>
		/// Stays null until the ChildItems property first creates it; a null list counts as zero
		/// children.
		/// </summary>
		private ArrayList childItems;
		/// <summary>
		/// Holds every descriptor of every child, pointing to that child; AddChildItem checks it
		/// for duplicates and getChildItem(descriptor) reads it.
		/// </summary>
		private Hashtable descriptors2items;
		private UINRegistryItem parent;
		private UINRegistry registry;
		private int id;
		private UniqueNameDescriptor[] descriptors;
		private Element modelElement;

 		/// <summary>
 		/// The descriptor array is copied, so later changes to the caller's array do not reach the
 		/// item. An empty array is traced with a stack trace, but construction still goes on. The
 		/// parent must be a UINRegistryItem, or the cast throws.
 		/// </summary>
 		public UINRegistryItem( UINRegistry registry, int id, UniqueNameDescriptor [] descriptors, IUINRegistryItem parent, Element modelElement )
		{
			this.registry = registry;
			this.id = id;
			if( descriptors.Length == 0 ) 
			{
				ModelTracer.TraceModel( this, "FATALITY", "EMPTY DESCRIPTORS ARRAY" );
				ModelTracer.TraceModel( this, "FATALITY", new System.Diagnostics.StackTrace(true).ToString() );
			}
			this.descriptors = new UniqueNameDescriptor[descriptors.Length];
			Array.Copy( descriptors, this.descriptors, this.descriptors.Length );
			this.parent = (UINRegistryItem) parent;
			this.modelElement = modelElement;

		}
		public Element getModelElement() 
		{
			return modelElement;
		}
		public void setModelElement( Element objElement ) 
		{
			modelElement = objElement;
		}
		public UniqueNameDescriptor[] getDescriptors()
		{
			return descriptors;
		}
		protected UniqueNameDescriptor getDescriptor()
		{
			return descriptors[0];
		}
		/// <summary>
		/// Returns the identity object of the first descriptor whose key is a string equal to key,
		/// or null when no descriptor matches.
		/// </summary>
		public object getIdentityObject( string key )
		{
			object result = null;
			foreach( UniqueNameDescriptor d in descriptors ) 
			{
				string text = d.getIdentityObjectKey() as string;
				if( text != null && key.Equals(text) ) 
				{
					result = d.getIdentityObject();
					break;
				}
			}
			return result;
		}
		public IUINRegistryItem getParent() 
		{
			return parent;
		}
		/// <summary>
		/// This item's place in the hierarchy: a node whose parent nodes follow the item's parents;
		/// the item without a parent is the root.
		/// </summary>
		internal UINHierarchyNode Node
		{
			get
			{
				// Each read builds a new chain of nodes, one per ancestor, by recursing up to the
				// root.
				UINRegistryItem parentItem = parent as UINRegistryItem;
				return new UINHierarchyNode(this, parentItem == null ? null : parentItem.Node);
			}
		}
		public IEnumerator ChildrenEnumerator
		{
			get 
			{
				// Hands out an enumerator over a snapshot, so the child list can change while
				// callers enumerate; with no list it uses the shared empty one.
				ArrayList list = childItems!=null? (ArrayList) childItems.Clone() : EMPTY;
				return list.GetEnumerator();
			}
		}

		public int ChildItemCount
		{
			get
			{
				return childItems == null ? 0 : childItems.Count;
			}
		}

		public IUINRegistryItem getChildItem( int nIndex )
		{
			// Going through ChildItems creates an empty list when none exists, so an index on a
			// childless item throws ArgumentOutOfRangeException.
			return (IUINRegistryItem) ChildItems[nIndex];
		}
		public IUINRegistryItem getChildItem( UniqueNameDescriptor descriptor )
		{
            if( descriptors2items != null ) 
			 return (IUINRegistryItem) descriptors2items[descriptor];
            else
                return null;

        }
		public void Delete()
		{ 
			if( childItems != null ) 
			{
				// Iterates over a clone because each child's Delete calls RemoveChildItem on this
				// item, which removes entries from childItems.
				foreach( IUINRegistryItem item in (ArrayList) childItems.Clone() ) 
				{
					item.Delete();
				}
				childItems = null;
			}
			if( registry != null ) 
			{
				registry.RemoveById( id );
				// Clearing the registry reference makes a repeated Delete skip the removal by id.
				registry = null;
			}
			modelElement = null;
			descriptors2items = null;
			if( parent != null ) 
			{
				parent.RemoveChildItem( this );
				parent = null;
			}
            InvalidateChildItemIndex();
		}
		public object getSourceCodeObject() 
		{
			object result = null;
			// Takes the first non-null identity object, in descriptor order.
			for( int i=0; i<descriptors.Length && result==null; i++ ) 
			{
				result = descriptors[i].getIdentityObject();
			}
			return result;
		} 
		public string getDomain()
		{
			string result=null;
            IUINRegistryItem ti = this;
            // Climbs until it reaches an item of metaclass "Project" or the root, then returns
            // that item's name. An item under a Project named P yields P; with no Project above
            // it, the root's name is returned.
            while (ti != null && ti.getParent() != null && !"Project".Equals(ti.getMetaclass()))
                ti = ti.getParent();

            result = ti.getDescriptors()[0].getName();

			return result;
		}
		public string getMetaclass() 
		{
			return descriptors[0].getMetaclass();
		}
		public string getLocation() 
		{
			// Always throws.
			throw new Exception("UniqueName.getLocation() should not be used");
		}
		public string getName() 
		{
			return descriptors[0].getName();
		}
		public UniqueName getParentUniqueName() 
		{
			return getParent();
		}
		public int getID() {
			return id;
		}
		public string getUin()
		{
			return getDescriptors()[0].getUin();
		}
		public int Id {
			get { return id; }
		}
		public void SetDescriptors( UniqueNameDescriptor[] descriptors ) 
		{
			if( descriptors.Length == 0 ) 
			{
				ModelTracer.TraceModel( this, "FATALITY", "EMPTY DESCRIPTORS ARRAY" );
				ModelTracer.TraceModel( this, "FATALITY", new System.Diagnostics.StackTrace(true).ToString() );
			}
			this.descriptors = new UniqueNameDescriptor[descriptors.Length];
			Array.Copy( descriptors, this.descriptors, this.descriptors.Length );
			// The registry is told after the copy so that its lookups follow the new descriptors.
			registry.Rehash( this );
            InvalidateChildItemIndex();
		}
        public void orderChildren(IEnumerator uinOrder)
        {
            if (childItems == null)
            {
                return;
            }
            // Saved so the catch block can restore the original order if anything throws.
            ArrayList initContent = (ArrayList)childItems.Clone();
            try
            {

                Hashtable tmpChildById = new Hashtable();
                int initialLength = 0;
                foreach (IUINRegistryItem itemChild in childItems)
                {
                    string tmpUin = itemChild.getUin();
                    tmpChildById[tmpUin] = itemChild;
                    initialLength++;
                }
                // With fewer than two children, no order can change.
                if (initialLength < 2)
                {
                    // nothing to order
                    return;
                }
                ArrayList reorderred = new ArrayList(initialLength);


                int reorderredCount = 0;
                while (uinOrder.MoveNext())
                {
                    string uin = (string)uinOrder.Current;
                    // A uin with no matching child is skipped and does not count.
                    IUINRegistryItem child = (IUINRegistryItem)tmpChildById[uin];
                    if (child == null)
                        continue;
                    reorderred.Add(child);
                    // Taking matched children out of childItems leaves the unmentioned ones there
                    // in their original order, ready to be appended.
                    childItems.Remove(child);
                    reorderredCount++;
                }

                // Example: children A, B, C with the order C, A gives C, A plus the leftover B, so
                // the result is C, A, B. A count above the child total means some child was
                // matched more than once; the exception this raises is caught below, and the
                // original list is restored.
                if (reorderredCount == initialLength)
                    childItems = reorderred;
                else if (reorderredCount > initialLength)
                {
                    throw new Exception("Looks like some performer returned dupes (e.g. in Nodes and Links). Report immediately.");
                }
                else
                {
                    reorderred.AddRange(childItems);
                    childItems = reorderred;
                }
            }
            catch (Exception e)
            {
                GlobalLog.Instance.TraceException("Model", this, e);
                // Restores the clone taken before any child was removed.
                childItems = initContent;
            }
            InvalidateChildItemIndex();
        }
        public override string ToString()
        {
            string s = "";
            s = s + "Id=" + id + ";";
            s = s + "Meta=" + descriptors[0].getMetaclass() + ";";
            s = s + "Name=" + descriptors[0].getName() + ";";
            s = s + "ChildCount=" + ChildItemCount;
            return s;
        }
        /// <summary>
        /// Only the stored id changes here; the registry is not updated.
        /// </summary>
        internal void SetId( int newId )
        {
            id = newId;
        }
        public void AddChildItem( IUINRegistryItem childRegistryItem )
        {
            AddChildItem( childRegistryItem, null, false );
        }
        public void AddChildItem( IUINRegistryItem childRegistryItem, IUINRegistryItem anchor, bool before )
        {
            // The anchor's index is found before anything is inserted; a null anchor, or one that
            // is not a child, makes the child get appended.
            int anchorIndex = anchor != null ? ChildItems.IndexOf( anchor ) : -1;
            UniqueNameDescriptor[] childDescriptors = childRegistryItem.getDescriptors();
            for( int i = 0; i < childDescriptors.Length; i++ )
            {
                // A descriptor already mapped to another child throws, and the exception message
                // carries that child's uin.
                UINRegistryItem existing = Descriptors2Items[childDescriptors[i]] as UINRegistryItem;
                if( existing != null )
                {
                    string existingUin = existing.getDescriptors()[0].getUin();
                    throw new Exception( "Existing element: uin=" + existingUin );
                }
                Descriptors2Items[childDescriptors[i]] = childRegistryItem;
            }
            ((UINRegistryItem) childRegistryItem).parent = this;
            if( anchorIndex > -1 )
            {
                // With children A, B and anchor B, before inserts at index 1 (A, X, B) and after
                // inserts at index 2 (A, B, X).
                if( before )
                    ChildItems.Insert( anchorIndex, childRegistryItem );
                else
                    ChildItems.Insert( anchorIndex + 1, childRegistryItem );
            }
            else
            {
                ChildItems.Add( childRegistryItem );
            }
            InvalidateChildItemIndex();
        }
        public void RemoveChildItem( IUINRegistryItem deadItem )
        {
            ChildItems.Remove( deadItem );
            // The table is rebuilt from the remaining children rather than edited, so every
            // descriptor of the removed child drops out.
            RebuildDescriptorIndex( deadItem );
            InvalidateChildItemIndex();
        }
        internal void RebuildDescriptorIndex( IUINRegistryItem removedItem )
        {
            Descriptors2Items.Clear();
            foreach( IUINRegistryItem child in ChildItems )
            {
                UniqueNameDescriptor[] childDescriptors = child.getDescriptors();
                foreach( UniqueNameDescriptor descriptor in childDescriptors )
                {
                    Descriptors2Items[descriptor] = child;
                }
            }
            InvalidateChildItemIndex();
        }
        /// <summary>
        /// The list and table are cloned shallowly. Later changes to the membership of either do
        /// not reach the memento, but the child items themselves are shared.
        /// </summary>
        internal object CreateMemento()
        {
            return new RegistryItemMemento( childItems, descriptors2items );
        }
        internal void RestoreMemento( object memento )
        {
            // A null or foreign memento leaves the children unchanged, while a memento saved from
            // a null list or table sets that field back to null.
            RegistryItemMemento saved = memento as RegistryItemMemento;
            if( saved != null )
            {
                childItems = saved.Children;
                descriptors2items = saved.Descriptors2Items;
            }
            InvalidateChildItemIndex();
        }
        private void InvalidateChildItemIndex() { }
        private ArrayList ChildItems
        {
            // Creates the list on first access, so reading through this property leaves childItems
            // non-null, unlike ChildItemCount.
            get
            {
                if( childItems == null )
                    childItems = new ArrayList();
                return childItems;
            }
        }
        private Hashtable Descriptors2Items
        {
            get
            {
                if( descriptors2items == null )
                    descriptors2items = new Hashtable();
                return descriptors2items;
            }
        }
        /// <summary>
        /// Shared by every item and returned only for enumeration when an item has no children.
        /// </summary>
        private static ArrayList EMPTY = new ArrayList();

        private class RegistryItemMemento
        {
            internal readonly ArrayList Children;
            internal readonly Hashtable Descriptors2Items;
            internal RegistryItemMemento( ArrayList saveChildren, Hashtable saveDescr2items )
            {
                Children = saveChildren != null ? (ArrayList) saveChildren.Clone() : null;
                Descriptors2Items = saveDescr2items != null ? (Hashtable) saveDescr2items.Clone() : null;
            }
        }
	}
}

/*
 * Tracks which model elements changed between saves in three sets of uin strings: added, changed
 * and deleted. The SCI change handling feeds it through addElement, changeContainer, deleteElement
 * and their uin variants. These resolve each SCI element to its node uin, link uin, linked
 * descriptor uin and autodependency uin. The save process reads the sets as string enumerations
 * and trims them with the remove methods. The private mark helpers keep the sets consistent:
 * adding or deleting an uin takes it out of the changed set, and a change is ignored for deleted
 * uins and, unless forced, for added ones.
 */
using System;
using Elrevia.SCI;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.Util.Persistence;
using Elrevia.Together.ModelPerformers.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.Update;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.ModelPerformers 
{
	/// <summary>
	/// SCIDeltaImpl is an implementation of the ExternalDelta interface
	/// but also contains project specific method for the construction of
	/// the UIN's of the elements.<br></br>
	/// Holds information about modifications in the model
	/// and stores the UIN's in three sets:<br></br>
	/// - changed elements<br></br>
	/// - added elements<br></br>
	/// - deleted elements<br></br>
	/// These three sets are provided to Storage on demand after an access
	/// to specific getter methods.
	/// <p>Related to method <b>save()</b>.</p>
	/// </summary>
	public class SciDeltaImpl : ExternalDelta
	{
		/// <summary>
		/// Only reset, freeze, unfreeze and isFrozen touch this flag; the mark methods never read
		/// it, so a frozen delta still accepts new uins.
		/// </summary>
		private bool isFrozzen;
		private Hashset addedUins = new Hashset();
		private Hashset changedUins = new Hashset();
		private Hashset deletedUins = new Hashset();

		/// <summary>
		/// Unfreezes without emptying the sets; a caller that wants a fresh delta pairs it with
		/// clear.
		/// </summary>
		public void reset()
		{
			isFrozzen = false;
		}

		public void clear()
		{
            this.addedUins.Clear();
            this.changedUins.Clear();
            this.deletedUins.Clear();
			// UinTable supplies previous uins to changeContainer, so clearing it drops those
			// mappings together with the three sets.
			UinTable.Instance.Clear();
		}
	    
		public bool isEmpty()
		{
            return addedUins.Count == 0 &&
                changedUins.Count == 0 &&
                deletedUins.Count == 0;
		}

		public void freeze()
		{
			isFrozzen = true;
		}

		public void unfreeze()
		{
			isFrozzen = false;
		}

		public bool isFrozen()
		{
			return isFrozzen;
		}

		public StringEnumeration addedElements()
		{
			return EnumerationConverter.CreateStringEnumeration(this.addedUins);
		}

		public StringEnumeration changedElements()
		{
            return EnumerationConverter.CreateStringEnumeration(this.changedUins);
		}

		public StringEnumeration deletedElements()
		{
            return EnumerationConverter.CreateStringEnumeration(this.deletedUins);
		}

		internal bool isAdded(string uin)
		{
			return addedUins.Contains(uin);
		}

		internal bool isDeleted(string uin)
		{
			return deletedUins.Contains(uin);
		}

        internal bool isChanged(string uin)
        {
            return changedUins.Contains(uin);
        }

		internal void addElement(SciElement element)
		{
			// An association class also has a link aspect with its own uin, so both uins go into
			// the added set.
			string uin = SciHelperAccess.SciHelper.getUin(element);
			markAdded(uin);
			if (SciUtils.IsAssociationClass(element))
			{
				markAdded(((SciHelperEx) SciHelperAccess.SciHelper).getAssociationClassLinkAspectUin(element));
			}
		}

		internal void addUin(string uin)
		{
			markAdded(uin);
		}

		internal void changeContainer(SciDelta sciDelta, SciElement sciContainer)
		{
			if (sciContainer != null)
			{
				changeContainer(sciDelta, sciContainer, false);
			}
		}
		/// <summary>
		/// Marks the container's model node, its model link and its linked descriptor as changed,
		/// each only when the helper reports one; with force set, uins already in the added set are
		/// still marked.
		/// </summary>
		internal void changeContainer(SciDelta sciDelta, SciElement sciContainer, bool force)
		{
			if (sciContainer == null)
				return;
			int modelNodeId = -1;
			if ((modelNodeId = getModelNodeId(sciContainer)) != -1)
			{
                Element modelNode = ModelAccess.getInstance().findElement(modelNodeId);
				string containerUin = null;
                if (modelNode != null)
                {
					containerUin = modelNode.getUniqueName().getUin();
					
					// When UinTable holds a previous uin for the container, only that older uin is
					// marked, so the entry matches the name the element was loaded under;
					// otherwise the current uin is used.
					string oldUin = UinTable.Instance.GetPreviousUin(containerUin);
					if (oldUin != null)
					{
                        // The old uin must be also applied to changed lists
                        // to enable change detection in loaded files
						markChanged(oldUin, force);
					}
					else
					{
						markChanged(containerUin, force);
					}
                }
			}
            if (getLinkId(sciContainer) != -1)
            {
                Element modelLink = ModelAccess.getInstance().findElement(getLinkId(sciContainer));
                string linkUin = null;
                if (modelLink != null)
                {
                    if (modelLink.getUniqueName().getMetaclass() == "Association Link")
                    {
					    linkUin = SciHelperAccess.SciHelper.getLinkUin(sciContainer);
                    }
                    else
                    {
                        linkUin = SciHelperAccess.SciHelper.getLinkUin(sciContainer);
                    }
                    // constant fix for renamed elements inside files (garletor order of files)
                    string oldName = sciDelta.GetOldQualifiedName(sciContainer);
                    string metaclass, project, file, memberName;
                    UniqueNameUtil.convertUin2Qualified(linkUin, out project, out file,
                        out metaclass, out memberName);
                    string prevLinkUin = UniqueNameUtil.buildNodePUIN(file, memberName, project, metaclass, oldName);
                    

                    // end of constant fix
                    if (prevLinkUin != null)
                    {
                        this.markChanged(prevLinkUin, force);
                    }
                    else
                    {
                        markChanged(linkUin, force);
                    }
                }
            }
            UniqueName linkedDescriptor = ((SciHelperEx)SciHelperAccess.SciHelper).getLinkedDescriptor(sciContainer);
            if (linkedDescriptor != null)
            {
                // The unforced overload applies here, so a descriptor already in the added set is
                // not marked changed even when force is set.
                this.markChanged(linkedDescriptor.getUin());
            }
		}

		internal void changeUin(string name)
		{
            markChanged(name);
		}

		/// <summary>
		/// Marks each uin bound to the element as deleted; each mark drops the uin from the changed
		/// set but leaves it in the added set.
		/// </summary>
		internal void deleteElement(SciElement sciElement)
		{
			int nodeId;
			if ((nodeId = getModelNodeId(sciElement)) != -1)
			{
				string uin = SciHelperAccess.SciHelper.getUin(sciElement);
				markDeleted(uin);
			}
            if ((nodeId = getLinkId(sciElement)) != -1)
            {
                string uin = SciHelperAccess.SciHelper.getLinkUin(sciElement);
                markDeleted(uin);
            }
			UniqueName linkedDescriptor = ((SciHelperEx) SciHelperAccess.SciHelper).getLinkedDescriptor(sciElement);
			if (linkedDescriptor != null)
			{
                this.markDeleted(linkedDescriptor.getUin());
			}
			// The entry is read before the cache entry is removed, since removing first would lose
			// its uin.
			AutodependencyCacheEntry entry = AutodependencyCache.getAutodependency(sciElement);
			if (entry != null) this.markDeleted(entry.Uin);
			AutodependencyCache.remove(sciElement);
		}

		internal void deleteUin(string name)
		{
            markDeleted(name);
            AutodependencyCacheEntry entry = AutodependencyCache.getAutodependency(name);
            if (entry != null) markDeleted(entry.Uin);
            AutodependencyCache.remove(name);
		}

		// the following methods will be available only from the save process !!!

		internal void removeAdded(string uin)
		{
            addedUins.Remove(uin);
		}

		internal void removeChanged(string uin)
		{
            changedUins.Remove(uin);
		}

		internal void removeDeleted(string uin)
		{
            deletedUins.Remove(uin);
		}
        
		internal string toString()
		{
			// Example: added {a}, deleted empty, changed {b} gives
			// "Added:\t\ta\nDeleted:Changed:\t\tb\n"; the headers carry no line break, so an empty
			// section runs into the next header.
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			sb.Append("Added:");
			foreach(string uin in addedUins)
			{
				sb.Append("\t\t" + uin + "\n");
			}
			
			sb.Append("Deleted:");
			foreach(string uin in deletedUins)
			{
				sb.Append("\t\t" + uin + "\n");
			}
			
			sb.Append("Changed:");
			foreach(string uin in changedUins)
			{
				sb.Append("\t\t" + uin + "\n");
			}
            
			return sb.ToString();
		}

		/// <summary>
		/// Returns the id of the model node bound to the SCI object.
		/// </summary>
		/// <param name="scio"></param>
		/// <returns></returns>
		private int getModelNodeId(SciObject scio)
		{
			// Callers treat -1 as no bound model node.
			return ((SciHelperEx) SciHelperAccess.SciHelper).getModelNodeId(scio as SciElement);
		}

        /// <summary>
        /// Returns the id of the model link bound to the SCI object.
        /// </summary>
        /// <param name="scio"></param>
        /// <returns></returns>
        private int getLinkId(SciObject scio)
        {
            return ((SciHelperEx)SciHelperAccess.SciHelper).getModelLinkId(scio as SciElement);
        }

		private void markAdded(string uin)
		{
            // An added uin is no longer reported as changed; if it is in the deleted set, it stays
            // there.
            this.changedUins.Remove(uin);
            addedUins.Add(uin);
		}

		private void markDeleted(string uin)
		{
            // Deletion replaces a pending change, and the uin stays in the added set if it was
            // added earlier.
            this.changedUins.Remove(uin);
            this.deletedUins.Add(uin);
		}

		private void markChanged(string uin)
		{
			markChanged(uin, false);
		}
        private void markChanged(String uin, bool force)
        {
            // Example: uin X is in added but not in deleted; with force false changed is left
            // alone, with force true X joins changed. A deleted uin is never marked changed,
            // forced or not.
            if (!addedUins.Contains(uin) || force)
            {
                if (!deletedUins.Contains(uin))
                {
                    changedUins.Add(uin);
                }
            }
        }
	}
}

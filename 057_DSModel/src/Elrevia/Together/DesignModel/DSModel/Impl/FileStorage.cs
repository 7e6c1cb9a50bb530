/*
 * Base class for file-backed model elements that own a tree of diagram elements. It creates those
 * elements and points their delete and id-change callbacks at abstract handlers that subclasses
 * supply. It also registers them in the shared uid/id cache and with the model's change tracking,
 * and places them among its own children or under a parent element. Read-only state comes from the
 * file attributes of the file returned by GetDataFile, and dirty state is refreshed from the file
 * registry's proxy for that file.
 */
using System;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using DSUtils = Elrevia.Together.DesignModel.DSModel.DSUtils;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	/// <summary>
	/// This class is the base class for DSDiagrams (tuml/tpkg) and
	/// DSLibrary (jrel).
	/// </summary>
	internal abstract class FileStorage : DSBaseElement, IDSStorage
	{
		virtual public System.String FileName
		{
			get
			{
				return m_sFileName;
			}
			
			set
			{
				m_sFileName = value;
			}
		}
		
		public abstract string FullPath { get; }

		private System.String m_sFileName;

		public virtual bool CanSetName(System.String newName)
		{
			return true;
		}
		
		/// <summary>
		/// Storages are created with both the link and reference flags false; a null uid makes the
		/// base constructor create one.
		/// </summary>
		protected FileStorage(IDSElement parent, System.String uid,
						int nID,
						System.String originUid) : base(parent, uid, nID, originUid, false, false)
		{
		}

        // Properties
        public bool IsReadonly
		{
			get
			{
				bool flag = false;
				
				try
				{
					// A null data file counts as read-only, a missing file as writable, and an
					// existing file as read-only if any of its ReadOnly, System or Offline
					// attributes is set.
					System.String fileName = GetDataFile();
					if (fileName != null)
					{
						
						if (!System.IO.File.Exists(fileName))
						{
							flag = false;
						}
						else
						{
							flag = !((System.IO.File.GetAttributes(fileName) & (System.IO.FileAttributes.ReadOnly | System.IO.FileAttributes.System | System.IO.FileAttributes.Offline)) == 0);
						}
					}
					else
					{
						flag = true;
					}
				}
				catch (System.IO.FileNotFoundException)
				{
					// FileNotFoundException derives from IOException, so it must be caught first;
					// a file that vanished is then treated as writable rather than read-only.
					flag = false;
				}
				catch (System.IO.IOException)
				{
					flag = true;
				}
				catch (System.ArgumentException)
				{
					flag = true;
				}
				
				return flag;
			}
		}

		/// <summary>
		/// Creates a link element with the given uid; with no anchor and before=false the index
		/// stays -1, so the link is appended at the end.
		/// </summary>
		public IDSDiagramElement CreateLink(IDSElement parent, System.String uid)
		{
			return CreateElement(parent, uid, null, true, false, null, false);
		}
		
		public IDSDiagramElement CreateLink(System.String metaclass, IDSElement parent)
		{
			return CreateElement(metaclass, parent, true, false);
		}

		/// <summary>
		/// Returns the live child list from the base class, not the copy meant for iterating while
		/// children change.
		/// </summary>
		public System.Collections.IEnumerable GetCachedChildElements()
		{
			return base.GetChildElements();
		}

        private string m_version = "1.0";

        internal void setLoadedVersion(string version)
        {
            this.m_version = version;
        }

        public string getVersion()
        {
            return m_version;
        }

        public override String getProperty(System.String sName)
        {
            System.String returnString;
            // nodesetVersion is answered from m_version, which is "1.0" until setLoadedVersion is
            // called, and is never looked up in the property table.
            if (sName != null && sName.Equals("nodesetVersion"))
            {
                returnString = getVersion();
            }
            else
            {
                returnString = base.getProperty(sName);
            }
            return returnString;
        }

        /// <summary>
        /// Plain assignment replaces any earlier handlers, so the element reports deletion and id
        /// changes only to this storage.
        /// </summary>
        internal virtual void AttachElementHandlers(DSDiagramElement element, IDSDiagramElement parent)
        {
            element.OnDelete = new OnDeletedHandler(this.HandleDeletedElements);
            element.OnSetId = new OnSetIdHandler(this.HandleSetIdElements);
        }

        public override void Unlink()
        {
            // base.Unlink first unlinks and uncaches all children and registers this storage as
            // deleted; only then is it detached from its parent and OnDelete fired with
            // registerFile false.
            base.Unlink();
            if (ParentImpl != null)
            {
                ParentImpl.RemoveChild(this);
            }
            if (OnDelete != null)
            {
                OnDelete(this, false);
            }
        }

        public virtual string Path
        {
            get { return null; } 
            set { }
        }

        internal void refreshDirtyState()
        {
            // The dirty flag changes only when the registry has a proxy for the data file; it is
            // copied from whether that content is to be saved, with fileToo passed as false.
            FileProxy fileProxy = FileRegistry.Instance.getFileProxy(GetDataFile());
            if (fileProxy != null)
            {
                setDirty(fileProxy.isContentToBeSaved(), false);
            }
        }

        protected IDSDiagramElement CreateElement(string metaclass, IDSElement parent, bool isLink, bool isReference)
        {
            // With a null uid the existing-element lookup is skipped, so this always creates and
            // caches a new element; $metaclass is set afterwards.
            IDSDiagramElement dse = CreateElement(parent, null, null, isLink, isReference, null, false);
            dse.setProperty("$metaclass", metaclass);
            return dse;
        }

        protected IDSDiagramElement CreateElement(string metaclass, IDSElement parent, bool isLink, bool isReference, IDSElement anchor, bool before)
        {
            IDSDiagramElement dse = CreateElement(parent, null, null, isLink, isReference, anchor, before);
            dse.setProperty("$metaclass", metaclass);
            return dse;
        }

        protected IDSDiagramElement CreateElement(IDSElement parent,
                               string uid,
                               string originUid,
                               bool isLink,
                               bool isReference,
                               IDSElement anchor,
                               bool before
        )
        {
            DSDiagramElement dsDiagramElement
                    = new DSDiagramElement(parent, uid, originUid, isLink, isReference);
            dsDiagramElement.setParent(parent == null ? (DSBaseElement)this : (DSBaseElement)parent);

            dsDiagramElement.OnDelete = new OnDeletedHandler(this.HandleDeletedElements);
            dsDiagramElement.OnSetId = new OnSetIdHandler(this.HandleSetIdElements);

            // A cached element with the same uid decides between reusing its identity and
            // replacing a dummy entry.
            IDSElement existingDsElement = (uid == null) ? null : CacheManager.getDoubleCache().findByUid(uid);

            // If the cached element is resolved and has the same parent object, the new element
            // takes over its Id and OriginUid and is only registered as changed; it is not added
            // to the cache again.
            if (existingDsElement != null && DSUtils.IsResolved(existingDsElement) && System.Object.ReferenceEquals(existingDsElement.Parent, parent))
            {
                // element asked to create already exists
                // the application should read the attributes and children

                dsDiagramElement.Id = existingDsElement.Id;

                if (existingDsElement.OriginUid != null)
                {
                    dsDiagramElement.OriginUid = existingDsElement.OriginUid;
                }

                DSModelImpl.getInstance().registerChanged(dsDiagramElement, false);

            }
            else
            {
                // Otherwise any cached entry for the uid is dropped first, because DoubleCache.add
                // uses Hashtable.Add and would throw on a duplicate uid.
                if (existingDsElement != null)
                {
                    //remove old dummy-element from cache
                    CacheManager.getDoubleCache().remove(dsDiagramElement.Uid);
                }
                //add new element to cache
                CacheManager.getDoubleCache().add(dsDiagramElement);
                //let the model know about it
                DSModelImpl.getInstance().registerCreated(dsDiagramElement);

                //in any case the file must be stored again
                DSModelImpl.getInstance().registerChanged(this, false);
            }

            // An index of -1 means append. Example: with the anchor at position 2 of 3 children
            // and before=false, the index becomes 3, which equals Count and turns into -1. With no
            // anchor, before=true gives 0, the front.
            int index = -1;
            if (anchor != null)
            {
                index = Children.IndexOf(anchor);
                if (!before)
                {
                    index++;
                }
                if (index == Children.Count)
                {
                    index = -1;
                }
            }
            else
            {
                //no anchor, lets check 'before'
                if (before)
                {
                    index = 0;
                }
            }

            // Top-level elements go into this storage's own children; nested ones are handed to
            // the parent DSDiagramElement, which first drops the dummy it held for this uid.
            if (parent == null || parent is FileStorage)
            {
                if (index > -1)
                {
                    //was present as a dummy in any child element
                    Children.Insert(index, dsDiagramElement);
                }
                else
                {
                    Children.Add(dsDiagramElement);
                }
            }
            else
            {
                DSDiagramElement parentDsDiagramElement = parent as DSDiagramElement;

                if (existingDsElement != null)
                {
                    //was present as a dummy in any child element, now resolved
                    parentDsDiagramElement.RemoveChild(existingDsElement as DSDiagramElement);
                }
                parentDsDiagramElement.AddChild(dsDiagramElement, anchor, before);
            }

            return dsDiagramElement;
        }

        abstract public string GetDataFile();

        /// <summary>
        /// Marks file as dirty and registers the file for save the next time the model is saved
        /// </summary>
        /// <param name="flag">Dirty to true or false.</param>
        public abstract void setDirty(bool flag, bool fileToo);

        public abstract bool isDirty();

        // Protected
        protected abstract void HandleDeletedElements(DSBaseElement objSender, bool registerFile);

        protected abstract void HandleSetIdElements(DSBaseElement objSender);

        abstract public bool IsLibrary
        {
            // true if file storage is a library
            get;
        }

    }
}

/*
 * Models a diagram kept in its own data file as a FileStorage under a package. Renaming goes
 * through setProperty("$name"), which calls SetName once the diagram is resolved. SetName moves
 * the data file's registry proxy, updates the project and re-registers the cache loader, and
 * restores the old FileName if it fails. CanSetName runs the same path checks but always puts
 * FileName back. While SetName runs, getProperty("$name") returns the pending name. Child elements
 * are reloaded lazily after Unload, and DoDelete removes the children, the parent link and the
 * data file.
 */
using System;
using System.Collections;
using System.IO;
using Elrevia.Together.DesignModel.DSModel.Impl.unified;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.ServiceProvider;

namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	internal class DSDiagram : FileStorage, IDSDiagram
	{
        // The current value of the property "$name" is saved into this field.
        private string _propertyNameCache = null;
		/// <summary>
		/// Typed copy of the owning package, kept in step with the base parent by setParent and
		/// read by IsLibrary.
		/// </summary>
		private DSPackage parent;
		/// <summary>
		/// Full data file path, filled lazily by GetDataFile and replaced by SetName; FullPath
		/// returns it directly, so it may be null before GetDataFile runs.
		/// </summary>
		private string _fileNameCache;
		private bool _isDirty;
		/// <summary>
		/// Starts true; Unload clears it so the next GetChildElements reloads the diagram first.
		/// </summary>
		private bool _isLoaded = true;

		public DSDiagram(DSPackage parent, string uid, string fileName, string metaclass)
			: base(parent, uid, -1, null)
		{
			this.parent = parent;
			FileName = fileName;
			// This goes through the setProperty override, which renames via SetName only if
			// DSUtils.IsResolved reports the diagram resolved, and otherwise stores the value
			// directly.
			setProperty("$name", fileName);
			setProperty("$metaclass", metaclass);
			((DSModelImpl) DesignModelAccess.Model).registerCreated(this);
			// Marks the new diagram dirty without touching any file proxy, because filetoo is
			// false.
			setDirty(true, false);
		}

		public IDSDiagramElement CreateReference(IDSElement parent, string uid, string originUid, string entityType)
		{
			// The result is cast to DSDiagramElement, so CreateElement must return that type for
			// these arguments.
			DSDiagramElement result = ((DSDiagramElement) CreateElement(parent, uid, originUid, false, true, null, false));
			result.ReferencedEntityType(entityType);
			return result;
		}

		internal string FileNameCache
		{
			get { return _fileNameCache; }
			set { _fileNameCache = value; }
		}

        private void PropertyNameCache(string value)
        {
            _propertyNameCache = value;
        }

        private bool HasPropertyNameCache()
        {
            return (_propertyNameCache != null);
        }

        private string GetPropertyNameCache()
        {
            return _propertyNameCache;
        }
        
		public override string FullPath
		{
			get { return FileNameCache; }
		}

		public override string GetDataFile()
		{
			if (_fileNameCache == null)
			{
				FileNameCache = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
			}
			return _fileNameCache;
		}

		public override Object accept(IDSVisitor visitor)
		{
			return visitor.visitDiagram(this);
		}

		protected override bool DoDelete()
		{
			bool result = false;
			// While the model is loading, deletion does nothing and returns false.
			if (!DSModelImpl.Instance.LoadingFlag)
			{
				// Children are deleted and the diagram is detached from its package before its
				// file is touched.
				Clear();
				Children.Clear();
				((DSPackage) Parent).RemoveChild(this);
				String diagramDataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
				// Failures in the file steps are only logged; result is still set true after the
				// catch, so the diagram counts as deleted.
				try
				{
					FileProxy fp = FileRegistry.Instance.getFileProxy(diagramDataFile);
					fp.DeleteInternal();
					setDirty(false, false);
					fp.Delete();
					FileRegistry.Instance.getFileChanges().registerDeletedFile(fp);
					CacheManager.Instance.unregisterLoader(this);
					DSUtils.FilesAndDiagrams.ExcludeDiagramFileFromProject(this);
				}
				catch (Exception exc)
				{
					GlobalLog.Instance.TraceException("DSModel", this, exc);
				}
				result = true;
			}
			return result;
		}

		/// <summary>cascaded deletion of children</summary>
		public void Clear()
		{
			// Iterates over a copy because each child's Delete can remove it from Children while
			// the loop runs.
			IList alldiagelements = new ArrayList(Children);
			foreach (IDSDiagramElement diag in alldiagelements)
			{
				diag.Delete();
			}
		}


		public override void setDirty(bool flag, bool filetoo)
		{
			_isDirty = flag;
			if (filetoo)
			{
				String fileNameCache = FileNameCache;
				// An uncached path is computed for this call only and is not stored in
				// FileNameCache.
				if (fileNameCache == null)
				{
					fileNameCache = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
				}
				FileProxy fp = FileRegistry.Instance.getFileProxy(fileNameCache);
				// If no proxy is registered for the path, only the local flag changes.
				if (fp != null)
				{
					fp.setChanged(flag);
				}
			}
		}

		public override bool isDirty()
		{
			bool result = _isDirty;
			// For example, with "$defaultDiagram" set, a clean diagram whose package is dirty
			// reports true.
			if (getProperty("$defaultDiagram") != null) // default diagram overrides validity of the project
			{
				result |= ((DSPackage) ParentImpl).isDirty();
			}
			return result;
		}

		public override void setProperty(String propertyName, String propertyValue)
		{
			if (DSUtils.IsResolved(this) && "$name".Equals(propertyName))
			{
				try
				{
					// Caches the pending name so any getProperty("$name") made while SetName runs
					// sees the new value; the finally block clears it even if SetName throws.
					PropertyNameCache(propertyValue);
					if (SetName(propertyValue))
					{
						// The stored property changes only when SetName succeeds, so a failed
						// rename keeps the old name.
						base.setProperty(propertyName, propertyValue);
					}
				}
				finally
				{
					PropertyNameCache(null);
				}
			}
			else
			{
				base.setProperty(propertyName, propertyValue);
			}
		}

        public override string getProperty(string sName)
        {
            if ((sName == "$name") && HasPropertyNameCache())
                return GetPropertyNameCache();

            return base.getProperty(sName);
        }


        /**
         * @param name
         */
        protected bool SetName(String name)
        {
            bool result = true;
            if (FileName == name)
            {
                return true;
            }
            String oldDiagramDataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
            String oldFileName = FileName;
            
            // The loader is registered again, under the new data file, near the end of the success
            // path below.
            CacheManager.Instance.unregisterLoader(this);
            
            // FileName is changed first so GetDiagramDataFile yields the new path; the end of the
            // method restores it when result is false.
            FileName = name;
            
            String newDiagramDataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
            String newDiagramDataFileName = System.IO.Path.GetFileName(newDiagramDataFile); // only the file name is needed so we request not-loaded DSFiles
            // An existing target file marks the rename as failed, and the project and registry
            // steps below are skipped.
            if (File.Exists(newDiagramDataFile))
            {
                result = false;
            }
            try
            {
                // The file move runs only if the old file exists on disk or has a proxy; otherwise
                // only FileName changes and the rename still succeeds.
                if (result && (File.Exists(oldDiagramDataFile) || FileRegistry.Instance.getFileProxy(oldDiagramDataFile) != null))
                {
                    // Disable event. This is a common routine to update
                    // the project with the new diagram name.
                    try
                    {
                        DSModelImpl.Instance.InTraceRelatedModelChange = false;
                            // this prevents the related model warning
                        DSUtils.FilesAndDiagrams.RenameDiagramFileInProject(this, oldDiagramDataFile, newDiagramDataFileName);
                    }
                    catch (Exception)
                    {
                        GlobalLog.Instance.Trace(90, "Host error", "DSModel", this, "Failed to rename project",
                            "Failed to rename project file to '{0}' because of exception", name);
                        // Rethrown to the outer catch, which logs it and marks the rename failed.
                        throw;
                    }
                    finally
                    {
                        // Enable event again
                        DSModelImpl.Instance.InTraceRelatedModelChange = true;
                    }
                    FileProxy oldfp = FileRegistry.Instance.getFileProxy(oldDiagramDataFile);
                    String contents = null;
                    // Without an old proxy the new file's content is set to null.
                    if (oldfp != null)
                    {
                        contents = oldfp.GetContent();
                        oldfp.DeleteInternal();
                    }
                    FileProxy newfp = FileRegistry.Instance.getFileProxy(newDiagramDataFile);
                    // A proxy marked deleted at the new path is removed before a fresh proxy is
                    // created for that path.
                    if (newfp != null && newfp.isDeleted())
                    {
                        FileRegistry.Instance.removeProxy(newfp);
                    }
                    newfp = FileRegistry.Instance.createFileProxy(newDiagramDataFile);
                    newfp.setContent(contents);

                    IIdeService iIdeService = ServiceProvider.Instance.GetService(typeof(IIdeService)) as IIdeService;
                    QueryEditFlags qef = QueryEditFlags.SilentMode | QueryEditFlags.ReportOnly;
                    QueryEditResultFlags qrf;
                    // The edit query runs silently and report-only, and its result flags are not
                    // examined.
                    iIdeService.QEQS_QueryEditFile(newDiagramDataFile, qef, true, out qrf);

                    UnifiedDiagramDataLoader uddl = PersistenceFactory.getDiagramLoader(newDiagramDataFile);
                    CacheManager.Instance.registerLoader(DSUtils.UinHelper.getUin(this), uddl);

                    FileNameCache = newDiagramDataFile;
                    FileRegistry.Instance.getFileChanges().registerDeletedFile(oldfp);
                    FileRegistry.Instance.getFileChanges().registerNewFile(newfp);
                }
            }
            catch (Exception exc)
            {
                GlobalLog.Instance.TraceException("DSModel", this, exc);
                result = false;
            }
            // Any failure, including an existing target file or an exception, puts FileName back
            // to its old value.
            if (!result)
            {
                FileName = oldFileName;
            }
            return result;
        }

		public override bool CanSetName(String name)
		{
			bool result = true;
			if (!DSUtils.FilesAndDiagrams.validateFilename(name))
			{
				return false;
			}
			String oldDiagramFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
			String oldName = FileName;
			String diagramDataFile = null;
			try
			{
				// Edit permission and read-only checks apply only when the current data file
				// exists on disk.
				if (File.Exists(oldDiagramFile))
				{
					if (!DSModelImpl.Instance.CanEditStorage(this))
					{
						result = false;
					}
					if (result && (File.GetAttributes(oldDiagramFile) & FileAttributes.ReadOnly) != 0)
					{
						result = false;
					}
				}
				if (result)
				{
					// FileName is set only to compute the target path; the finally block restores
					// it whatever the outcome.
					FileName = name;
					diagramDataFile = DSUtils.FilesAndDiagrams.GetDiagramDataFile(this);
					// The target file must not exist yet, and both it and its config file must
					// pass checkCanCreateNewFile.
					result &= !File.Exists(diagramDataFile);
				}
				if (result)
				{
					result &= DSUtils.FilesAndDiagrams.checkCanCreateNewFile(diagramDataFile);
				}
				if (result)
				{
					String configFile = TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(diagramDataFile);
					result &= DSUtils.FilesAndDiagrams.checkCanCreateNewFile(configFile);
				}
			}
			finally
			{
				FileName = oldName;
			}
			return result;
		}

		public override void ClearProperties()
		{
			// first we need the metaclass
			String metaClass = getProperty("$metaclass");
			// ...and the name
			String name = getProperty("$name");
			// Base setProperty is used to restore the saved values, so restoring "$name" cannot
			// start a rename.
			base.ClearProperties();
			// reenter our saved metaprops
			base.setProperty("$metaclass", metaClass);
			base.setProperty("$name", name);
		}

		public override System.Boolean IsLibrary
		{
			get { return parent.IsLibrary; }
		}

		public override ICollection GetChildElements()
		{
			if (!_isLoaded)
			{
				// The diagram is reloaded before the base call so that the returned children are
				// current.
				DSModelImpl.Instance.ReloadDiagram(this, false);
				_isLoaded = true;
			}
			return base.GetChildElements();
		}

		internal void setParent(DSPackage parent)
		{
			// Updates both the base parent and the typed field so IsLibrary follows the new
			// package.
			base.setParent(parent);
			this.parent = parent;
		}

		internal void Unload()
		{
			_isLoaded = false;
		}

		internal bool IsLoaded()
		{
			return _isLoaded;
		}

		protected override void HandleDeletedElements(DSBaseElement objSender, bool registerFile)
		{
			if (objSender.Uid != null)
			{
				// The uid is dropped from the cache, and its uin is unregistered too unless the
				// sender is a reference.
				GlobalLog.Instance.Trace(70, "Logic error", "DSModel", this, "HandleDeletedElements: sender has non-null uid", objSender.Uid);
				CacheManager.Instance.remove(objSender.Uid);
				if (!objSender.IsReference)
				{
					CacheManager.Instance.unregisterUin(objSender.Uid);
				}
			}

			// Passes the inverse of registerFile to registerDeleted.
			DSModelImpl.Instance.registerDeleted(objSender, !registerFile);

			if (objSender is DSDiagramElement)
			{
				DSDiagramElement deSender = (DSDiagramElement) objSender;
				// Only top-level elements are removed here; nested ones are detached by their
				// parent's RemoveChild.
				if (deSender.Parent == null)
				{
					// drop all top level elements
					Children.Remove(deSender);
				}
			}
		}

		protected override void HandleSetIdElements(DSBaseElement objSender)
		{
			CacheManager.Instance.rehash(objSender.Uid);
			// References keep their uin registration; only non-reference elements are
			// unregistered.
			if (!objSender.IsReference)
			{
				CacheManager.Instance.unregisterUin(objSender.Uid);
			}
		}
	}
}

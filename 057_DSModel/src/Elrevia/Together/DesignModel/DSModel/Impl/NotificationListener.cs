/*
 * Keeps the design model in step with IDE and model notifications. Support events create or unlink
 * per-project root packages and caches, and project item events load or unlink diagrams for added
 * or removed files. Config events refresh the readonly cache, and the model-changed event saves
 * every dirty storage that the model delta touches. The constructor subscribes to the support,
 * model and config categories and records itself as the static Instance. The project category is
 * subscribed only after PersistenceInitialized and dropped on PersistenceDisposed. While the model
 * reports notifications disabled, every event is ignored.
 */
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.DesignModel.DSModel.Impl.unified;
using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;
using System.Collections;
using System;
namespace Elrevia.Together.DesignModel.DSModel.Impl
{
	/// <summary>
	/// Summary description for NotificationListener.
	/// </summary>
	internal class NotificationListener : Elrevia.Together.OpenAPI3.Notify.INotificationListener
	{
		/// <summary>
		/// Model that this listener resets, saves into and unlinks from; DSModelImpl.Instance is
		/// consulted alongside it for notification and readonly state.
		/// </summary>
		private DSModelImpl m_impl;
		/// <summary>
		/// Holds the most recently constructed listener; each construction overwrites it.
		/// </summary>
		private static NotificationListener instance_me;

		internal NotificationListener(DSModelImpl diagStorage)
		{
			m_impl = diagStorage;
			instance_me = this;
			// subscribe in notification category to Support event
			Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.
				SubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Support, this);

			Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.
						SubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Model, this);

			Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.
						SubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Config, this);
		}

		internal static NotificationListener Instance
		{
			get
			{
				return instance_me;
			}
		}

		#region INotificationListener members
		/// <summary>
		/// Unsubscribing identifies this listener by this string, while subscribing passes the
		/// object itself.
		/// </summary>
		public string Id
		{
			get
			{
				return this.GetType().FullName;
			}
		}

		#region Notification set

		/// <summary>
		/// Called on PersistenceInitialized, so project item events arrive only while model
		/// persistence is live.
		/// </summary>
		internal void EnableModelChangesNotifications()
		{
			// subscribe in notification category to file changes event
			Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.
				SubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Project, this);
		}

		internal void DisableModelChangesNotifications()
		{
			// unsubscribe from notification category of file changes event
			Elrevia.Together.OpenAPI3.Notify.NotificationDispatcher.Instance.
				UnsubscribeToCategory(Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Project, Id);
		}

		/// <summary>
		/// Entries added here make project item events skip the file and keep SaveChanges from
		/// opening it in the IDE before saving.
		/// </summary>
		Hashset m_protectedFiles = new Hashset();
		internal void removeProtected(string id)
		{
			m_protectedFiles.Remove(id);
		}
		internal bool isProtected(string id)
		{
			return m_protectedFiles.Contains(id);
		}
		internal void addProtected(string id)
		{
			m_protectedFiles.Add(id);
		}
		#endregion Notification set

		/// <summary>
		/// Pairs a storage to save with whether it came from the delta's new elements. Equality
		/// compares storage FullPath and isNew, so two entries for the same path and flag are
		/// equal, while the same path with different flags gives two distinct entries.
		/// </summary>
		class SaveChangesEntry
		{
			public readonly IDSStorage storage;
			public readonly bool isNew;
			public SaveChangesEntry(IDSStorage storage, bool isNew)
			{
				this.storage = storage;
				this.isNew = isNew;
			}

			/// <summary>
			/// Drops entries whose storage the model reports as a readonly-mode diagram. The result
			/// feeds only ResortFiles; the save loop still walks every entry.
			/// </summary>
			public static System.Collections.ICollection toStorageArray(System.Collections.ICollection changeEntryArray)
			{
				System.Collections.ArrayList storages = new ArrayList();
				foreach (SaveChangesEntry changeEntry in changeEntryArray)
				{
					if (!DSModelImpl.Instance.IsDiagramInReadonlyMode(changeEntry.storage))
						storages.Add(changeEntry.storage);
				}
				return storages;
			}

			/// <summary>
			/// The hash comes from FullPath alone, so entries differing only in isNew share a hash,
			/// which stays consistent with Equals.
			/// </summary>
			public override int GetHashCode()
			{
				if (storage != null)
				{
					if (storage.FullPath != null)
					{
						return storage.FullPath.GetHashCode();
					}
				}
				return 0;
			}

			public override bool Equals(object obj)
			{
				bool equal = false;
				if (obj is SaveChangesEntry)
				{
					SaveChangesEntry castedObj = (SaveChangesEntry)obj;
					// An entry with a null storage is never equal to anything, itself included.
					if(castedObj.storage != null && this.storage != null)
					{
						equal = castedObj.storage.FullPath == this.storage.FullPath && castedObj.isNew == this.isNew;
					}
				}
				return equal;
			}
		}

		/// <summary>
		/// Collects dirty storages from the current model delta in four passes. The passes cover
		/// diagrams behind modified reference collections, packages or default diagrams of changed
		/// elements, newly created file storages, and finally the parents of the first-pass
		/// diagrams. The collected files are then passed to ResortFiles. Each non-library,
		/// non-protected data file is opened in the IDE, and each storage is saved.
		/// </summary>
		internal void SaveChanges()
		{
			Elrevia.Together.OpenAPI3.Model.Elements.ModelDelta elementDelta =
				Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getModelDelta();

			//get modified diagrams from ReferenceCollection(s) changes (contained_elements changes)
			//fix of B7 #1320
			var savedDiagrams = new Hashset();
			//store diagrams that need to be loaded first
			IList diagramsToLoad = new ArrayList();
			// A reference collection's id is looked up directly as a diagram, and only collections
			// that are not deleted and whose parent is not deleted count.
			Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator modifiedRefCollections = elementDelta.getModifiedReferenceCollections();
			while (modifiedRefCollections.MoveNext())
			{
				int itemId = modifiedRefCollections.CurrentId;
				Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection refCollection =
					Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().findElement(itemId) as Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection;
				if (refCollection != null && !refCollection.isDeleted()
					&& !refCollection.getParent().isDeleted())
				{
					//
					// not resolving a norm. diagram from its modified proxy copy, we might lose some work
					//
					DSDiagram modifiedDiag = m_impl.FindById(Convert.ToInt32(itemId)) as DSDiagram;
					// Only dirty diagrams are queued; they are also kept in diagramsToLoad so the
					// last pass can check their parent storages.
					if(modifiedDiag != null && modifiedDiag.isDirty())
					{
						SaveChangesEntry changeEntry = new SaveChangesEntry(modifiedDiag, false);
						savedDiagrams.Add(changeEntry);
						diagramsToLoad.Add(modifiedDiag);
					}
				}
			}
			//get modified storages (including diagrams)
			Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator changedElements = elementDelta.getChangedElements();
			// A changed package is taken as it is, and a non-reference element is mapped to its
			// package unless its storage is a diagram, which is skipped here. A reference element
			// that is not a package contributes nothing.
			while (changedElements.MoveNext())
			{
				int itemId  = changedElements.CurrentId;
				IDSElement item = m_impl.FindById(itemId);
				if (item != null)
				{
					IDSPackage dsPackageItem = null;
					if (item is IDSPackage)
					{
						dsPackageItem = (IDSPackage)item;
					}
					else if(!item.IsReference)
					{
						IDSStorage store = DSUtils.getStorage(item);
						if(store is IDSDiagram)
						{
							//store is modified, package is not
							continue;
						}
						dsPackageItem = DSUtils.getPackage(item);
					}

					if (dsPackageItem != null)
					{
						// A dirty package is saved itself; otherwise its default diagram is saved
						// if dirty. The casts require every package reaching here to be a
						// FileStorage and a DSPackage.
						if (((FileStorage)dsPackageItem).isDirty())
						{
							SaveChangesEntry changeEntry = new SaveChangesEntry(dsPackageItem, false);
							savedDiagrams.Add(changeEntry);
						}
						else
						{
							//this branch is a code diagram
							DSDiagram dsDiagram = (DSDiagram)((DSPackage)dsPackageItem).DefaultDiagram;
							if(dsDiagram != null && dsDiagram.isDirty())
							{
								SaveChangesEntry changeEntry = new SaveChangesEntry(dsDiagram, false);
								savedDiagrams.Add(changeEntry);
							}
						}
					}
				}
			}

			Elrevia.Together.OpenAPI3.Model.Enums.IIdEnumerator allNewIds = elementDelta.getNewElements();
			while (allNewIds.MoveNext())
			{
				int itemId  = allNewIds.CurrentId;
				FileStorage newFS = m_impl.FindById(itemId) as FileStorage;

				// New storages are flagged isNew, so the save loop checks their dirtiness again
				// just before saving.
				if (newFS != null && newFS.isDirty())
				{
					IDSStorage newStorage = newFS;
					SaveChangesEntry changeEntry = new SaveChangesEntry(newStorage, true);
					savedDiagrams.Add(changeEntry);
				}
			}

			// Runs after the other passes so a queued diagram's containing storage is also saved
			// when it is dirty.
			foreach (DSDiagram item in diagramsToLoad)
			{
				FileStorage parent = (FileStorage)item.Parent;
				if (parent.isDirty())
				{
					SaveChangesEntry changeEntry = new SaveChangesEntry(parent, false);
					savedDiagrams.Add(changeEntry);
				}
			}

			// Readonly-mode storages are filtered out only for this reordering call.
			m_impl.ResortFiles(SaveChangesEntry.toStorageArray(savedDiagrams));

			foreach(SaveChangesEntry changes in savedDiagrams)
			{
				IDSStorage diagram = changes.storage;
				string path = null;
				// check pathes, except Java libraries, which are not real files
				if (!diagram.IsLibrary)
				{
					// Library storages skip both the data-file lookup and the IDE open. Protected
					// paths are saved without being opened first.
					path = diagram.GetDataFile();
					if(!isProtected(path))
					{
						Elrevia.Together.InternalAPI.IDEInterop.IdeService.Instance.OpenDiagram(path, false);
					}
				}

				//new storages are saved only when they are dirty
				if (!changes.isNew || ((FileStorage)diagram).isDirty())
				{
					// Entries that are not new are always saved, whereas new ones are saved only
					// if still dirty at this point.
					m_impl.SaveStorage(diagram);
				}
			}

		}

		#endregion INotificationListener members



		#region Notify
		/// <summary>
		/// Dispatches first by category and then by message; categories and messages not listed
		/// fall through and are ignored.
		/// </summary>
		public void Notify(Elrevia.Together.OpenAPI3.Notify.NotificationEventArgs Args)
		{
			if (!DSModelImpl.Instance.notificationsEnabled())
				return;

			switch (Args.Category)
			{
				case Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Model:
					switch ((Elrevia.Together.OpenAPI3.Notify.MODEL_EVENTS)Args.Message)
					{
						case Elrevia.Together.OpenAPI3.Notify.MODEL_EVENTS.MODEL_ModelChanged:
							//DO NOT SYNCHRONIZE! Otherwise we can have a deadlock
							//this must be fixed in OpenAPI model persistence
							DSModelImpl.Instance.setWaitOnModelNotification(false);
							// The wait flag is cleared before saving, and pending element updates
							// are applied only after the delta's storages have been saved.
							SaveChanges();

							//update specific elements
							DSModelImpl.Instance.UpdatePendingElements.apply();

							break;

						case Elrevia.Together.OpenAPI3.Notify.MODEL_EVENTS.PersistenceInitialized:
							// The reset runs before project events are enabled, so item events
							// start against a freshly reset model.
							m_impl.TotalReset();
							EnableModelChangesNotifications();
							break;

						case Elrevia.Together.OpenAPI3.Notify.MODEL_EVENTS.PersistenceDisposed:
							DSModelImpl.Instance.setWaitOnModelNotification(false);
							// Dispose runs in the opposite order: project events are turned off
							// before the reset.
							DisableModelChangesNotifications();
							m_impl.TotalReset();
							break;
					}
					break;

				case Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Support:
					// Only the three project add and remove branches read the project from this
					// cast.
					Elrevia.Together.OpenAPI3.Notify.SupportEventInfo supportInfo =
						Args.Info as Elrevia.Together.OpenAPI3.Notify.SupportEventInfo;

					switch ((Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS)Args.Message)
					{
						case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.ModelCreatedEvent:
							// nothing to check here
							m_impl.LinkRoots().Clear();
							break;

						case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.AfterProjectAdded:
							projectOpened(supportInfo.Project);
							break;

						case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.BeforeProjectRemoved:
							projectClosed(supportInfo.Project);
							break;

						case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.AfterProjectRemoved:
							projectRemoved(supportInfo.Project);
							m_impl.LinkRoots().Remove(supportInfo.Project.Name);
							break;
							//after the source folder was renamed altogether with the project
						case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.ProjectRenamed:
							// ProjectRenamed carries ProjectEventInfo instead, with the renamed
							// project as Item and its previous name as ItemOldName.
							OpenAPI3.Notify.ProjectEventInfo projData = Args.Info as OpenAPI3.Notify.ProjectEventInfo;
							supportFilesRenamed(projData.Item as Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject, projData.ItemOldName);
							break;

						case Elrevia.Together.OpenAPI3.Notify.SUPPORT_EVENTS.PackagePathChanged:
							// Info carries the old package path as a string.
							packagePathChanged(Args.Info as string);
							break;

						default: // ignore any other
							;
							break;
					}

					break;

				case Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Project:
					Elrevia.Together.OpenAPI3.Notify.ProjectEventInfo info =
						Args.Info as Elrevia.Together.OpenAPI3.Notify.ProjectEventInfo;

					switch ((Elrevia.Together.OpenAPI3.Notify.PROJECT_EVENTS)Args.Message)
					{
						case Elrevia.Together.OpenAPI3.Notify.PROJECT_EVENTS.ItemAdded:
							if(!isProtected(info.File))
							{
								ProjectItemAdded(info.File, info.ProjectName);
							}
							break;

						case Elrevia.Together.OpenAPI3.Notify.PROJECT_EVENTS.ItemRemoved:
							// Removal is filtered on the protected set here and again inside
							// ProjectItemRemoved.
							if(!isProtected(info.File))
							{
								ProjectItemRemoved(info.File, info.ProjectName);
							}
							break;

						case Elrevia.Together.OpenAPI3.Notify.PROJECT_EVENTS.ItemRenamed:
							if(!isProtected(info.File))
							{
								ProjectItemRenamed(info.File, info.ItemOldName);
							}
							break;

						default: // ignore any others
							;
							break;
					}

					break;
					//fires when Preferences are closed with some changes
				case Elrevia.Together.OpenAPI3.Notify.EVENT_CATEGORY.EVTCTG_Config:
					switch ((Elrevia.Together.OpenAPI3.Notify.CONFIG_EVENTS)Args.Message)
					{
						case Elrevia.Together.OpenAPI3.Notify.CONFIG_EVENTS.CONFIG_PropertiesChanged:
							Elrevia.Together.OpenAPI3.Notify.ConfigEventInfo configInfo = Args.Info as
								Elrevia.Together.OpenAPI3.Notify.ConfigEventInfo;
							if (configInfo != null && configInfo.Names != null)
							{
								// Only a change to the readonly-diagrams key refreshes the cache;
								// other property changes are ignored.
								if (configInfo.Names.Contains("General.ReadonlyDiagrams"))
								{
									ReadonlyPropertyChanged();
								}
							}
							break;
						case Elrevia.Together.OpenAPI3.Notify.CONFIG_EVENTS.CONFIG_AllPropertiesChanged:
							// we get notification on save from any reason, doesn't matter if config was changed
							// in the preferences
							ReadonlyPropertyChanged();
							break;
						default: // ignore any other
							;
							break;
					}
					break;
				default: // ignore any others
					;
					break;
			}
		}
		#endregion Notify

		#region Static helper methods
		/// <summary>
		/// Debug function
		/// </summary>
		/// <param name="format">Formatting</param>
		/// <param name="arguments">Arguments</param>
		[System.Diagnostics.Conditional("DEBUG_LEVEL_2")]
		private void DebugLogInfo(string format, params object[] arguments)
		{
			// Calls compile away unless DEBUG_LEVEL_2 is defined, and every trace is labelled
			// ProjectItemAdded whichever method logs it.
			Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.Trace(
				5,
				"Info",
				"DSModel",
				this,
				"ProjectItemAdded",
				format,
				arguments);
		}
		#endregion Static helper methods

		#region Dynamic helper methods

		//notification
		private void ProjectItemAdded(string fileName, string rootProject)
		{
			//look for file to see if it is a model support file
			if (Elrevia.Together.InternalAPI.Util.Persistence.ModelSupportFiles.Instance.isModelDiagramFile(fileName))
			{
				//look for a duplicate in caches
				UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(fileName);
				// A loader already cached for this path means the file is known, so the uid
				// conflict check is skipped.
				if (loader == null) //not found, must load it from file
				{
					loader = PersistenceFactory.getDiagramLoader(fileName);

					//search the new diagram uid in the design model
					DSDiagram storage = DesignModelAccess.Model.FindByUid(loader.getUid()) as DSDiagram;
					if (storage != null)
					{
						string existingFile = storage.FullPath;
						// Another model diagram already owns this uid at a different path, so the
						// file is treated as a copy. Its uins are regenerated on disk, its stale
						// proxy is forgotten and it is reloaded. If the rewrite fails, the file is
						// not added at all.
						if (fileName != existingFile) //path cannot be different, due to uid uniquenss
						{
							Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.FileProxy proxy =
								Elrevia.Together.DesignModel.DSModel.Impl.virtualfile.FileRegistry.Instance.getFileProxy(fileName);
							if (TextReplacer.createNewUinsInDiagram(fileName))
							{
								if (proxy != null)
									proxy.forget();

								//reload the diagram
								loader = PersistenceFactory.getDiagramLoader(fileName);
							}
							else
							{
								return; //diagram cannot be load, return
							}
						}
					}
				}

				// The diagram branch is loaded through the uin built from the uid with the "view"
				// kind, and the resulting diagram is registered as created.
				string uid = loader.getUid();
				if (uid != null)
				{
					// load from file - find uin from uid
					string szUin = DSUtils.UinHelper.getUin(uid, "view");
					DSModelImpl.Instance.LoadDiagramBranch(szUin, false);
					//after this call, the design model
					//contains the newly added diagram
					IDSDiagram newDiagram = DesignModelAccess.Model.FindByUid(uid) as IDSDiagram;
					if (newDiagram != null)
					{
						DSModelImpl.Instance.registerCreated(newDiagram);
					}
				}
			}
			else // not a support file
			{
				// A file that is not a diagram gets a directory proxy only when its path starts
				// with the project's support folder; other files are ignored.
				string projectFolder = Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess.ProjectManager.GetSupportFolderPath(rootProject);
				if (fileName.StartsWith(projectFolder))
				{
					// add folder proxy to registry
					FileRegistry.Instance.createDirectoryProxy(fileName);
				}

			}
		}

		//notification
		private void ProjectItemRemoved(string fileName, string rootProject)
		{
			//look for file to see if it is a model support file
			if (!isProtected(fileName))
			{
				//is it a directory rmeoved
				if (System.IO.Directory.Exists(fileName))
				{
					// A path that still exists as a directory is walked recursively; a folder
					// already gone from disk is treated as a single file path.
					RemoveFoldersDiagrams(fileName, rootProject);
				}
				else
				{
					RemoveDiagramWithFile(fileName);
				}
			}
		}

		private void RemoveFoldersDiagrams(string folder, string rootProject)
		{
			// Files at this level are handled first, then each subfolder depth-first.
			string[] files = System.IO.Directory.GetFiles(folder);
			for (int i = 0; i < files.Length; i++)
			{
				RemoveDiagramWithFile(files[i]);
			}
			string[] subFolders = System.IO.Directory.GetDirectories(folder);
			for (int j = 0; j < subFolders.Length; j++)
			{
				RemoveFoldersDiagrams(subFolders[j], rootProject);
			}
		}

		private void RemoveDiagramWithFile(string fileName)
		{
			// Only a file with a cached loader maps to a model storage; that storage is unlinked
			// and its loader unregistered, and unknown files are ignored.
			UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(fileName);
			if (loader != null)
			{
				string uid = loader.getUid();
				FileStorage storage = (FileStorage)DesignModelAccess.Model.FindByUid(uid);
				if (storage != null)
				{
					storage.Unlink();
					CacheManager.Instance.unregisterLoader(storage);
				}
			}
		}

		//notification
		private void ProjectItemRenamed(string fileName, string oldFileName)
		{
		}

		//notification
		private void projectOpened(Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject prj)
		{
			string projectName = prj.Name;
			// Colons become '|' only in the package name, while the uid uses the unchanged name.
			// For example, project "a:b" gets package name "a|b".
			string modelPackageName = projectName.Replace(':', '|');

			string packageUid =
				Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.buildProjectPUIN(projectName, false);

			// Notifications are disabled only around CreatePackage; the new package is registered
			// as created after they are enabled again.
			DSModelImpl.Instance.disableNotificationListener();
			IDSPackage model = DesignModelAccess.Model.CreatePackage(null, modelPackageName,
				packageUid, projectName, false);
			DSModelImpl.Instance.enableNotificationListener();
			if (model != null)
			{
				DSModelImpl.Instance.registerCreated(model);
			}

			// Sets up the uin-to-file cache entry for this project's name and folder.
			CacheManager.getUin2fileCache().create(prj.Name, prj.Folder);
		}


		//notification
		private void projectClosed(Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject prj)
		{
			CacheManager.Instance.removeProject(prj.Name);
		}

		//notification
		private void projectRemoved(Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject prj)
		{
			// Removal order is: stop watching the project folder, unlink diagrams under its
			// support folder, then unlink the root package found by its project uid with
			// notifications disabled.
			FileRegistry.Instance.removeFilesystemWatcher(prj.Folder);
			string supportFolder = Elrevia.Together.OpenAPI3.IDECore.IdeCoreAccess.ProjectManager.GetSupportFolderPath(prj.Name);
			m_impl.UnlinkDiagramsInFolder(supportFolder);

			string projectName = prj.Name;
			string packageUid =
				Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.buildProjectPUIN(projectName, false);

			DSModelImpl.Instance.disableNotificationListener();
			IDSPackage model = DesignModelAccess.Model.FindByUid(packageUid) as IDSPackage;
			if (model != null)
			{
				model.Unlink();
			}
			DSModelImpl.Instance.enableNotificationListener();
		}


		//just to recompute uids
		private void supportFilesRenamed(Elrevia.Together.OpenAPI3.IDECore.Project.IIdeProject prj, string oldProjectName)
		{
			Elrevia.Together.InternalAPI.Diagnostics.GlobalLog.Instance.Trace(
				5,
				"Info",
				"DSModel",
				this,
				"Project renamed",
                "Old name: {0}; New name: {1}",
				oldProjectName,
				prj.Name);

			string oldPath = Elrevia.Together.InternalAPI.Util.Persistence.UniqueNameUtil.buildProjectPUIN(oldProjectName, false);
			// The root package is found through the uid built from the old project name. It is
			// registered as changed before its $name property is set to the new name.
			IDSPackage rootPackage = (IDSPackage)DesignModelAccess.Model.FindByUid(oldPath);

			DSModelImpl.Instance.registerChanged(rootPackage, false);
			string name = prj.Name;
			if (rootPackage != null)
			{
				rootPackage.setProperty("$name", name);
			}

			//preserve existing projects
			CacheManager.Instance.removeProject(oldProjectName);
			// Cache data moves from the old project name to the new one, using the project's
			// current folder.
			CacheManager.getUin2fileCache().create(prj.Name, prj.Folder);
		}


		//notification
		private void packagePathChanged(string oldpath)
		{
			// Storages under the old path are saved before the diagrams there are unlinked.
			m_impl.SaveFolderStorages(oldpath, true);
			m_impl.UnlinkDiagramsInFolder(oldpath);
		}

		/// <summary>
		/// Refreshes the cached readonly state of all known storages from the preferences.
		/// </summary>
		private void ReadonlyPropertyChanged()
		{
			// Keys are copied first because the loop writes back into the same cache. Only ids
			// already cached are refreshed, and a missing preference reads as false.
			System.Collections.ArrayList arr = new System.Collections.ArrayList(m_impl.ReadonlyStateCache.Keys);
			foreach(string dsStorageId in arr)
			{
				bool isReadOnly = DSUtils.readBoolean(
					dsStorageId,
					"General.ReadonlyDiagrams",
					false);

					m_impl.ReadonlyStateCache[dsStorageId] = isReadOnly;
			}
		}

		#endregion Dynamic helper methods
	}
}

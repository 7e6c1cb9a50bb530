/*
 * Wraps native interop modules, projects and project groups in managed adapters that implement the
 * IOTA interfaces. It creates one wrapper per native module HashCode and reuses it from a static
 * table until the native side reports the module destroyed. The base adapter forwards calls to the
 * native module and turns its notifier callbacks into .NET events. The project and group adapters
 * add cached counts, file names, options, project lists and dependency lists. Caching depends on a
 * registry switch read when the service is constructed and on a static validity flag set through
 * CacheValid; while either is off, most cached getters query the native object again.
 */
namespace Elrevia.Studio.Interop
{
	using System;
	using System.Runtime.InteropServices;
	using System.ComponentModel.Design;
	using System.Collections;
	using Elrevia.Studio.ToolsAPI;

	///<include file='InteropModuleService.doc.xml' path='doc/interopmoduleservice/*'/>
	internal class InteropModuleService : IInteropModuleService
	{
		/// <summary>
		/// Maps each native module's HashCode to its wrapper and is shared by all callers because
		/// it is static. Entries are added by CreateModule and removed by the static
		/// ModuleDestroyed.
		/// </summary>
		private static Hashtable moduleHash = new Hashtable();
		/// <summary>
		/// Set by the constructor from the registry. It stays false if the Globals key is missing,
		/// so no caching happens then.
		/// </summary>
		private static bool cacheEnabled = false;
		/// <summary>
		/// Starts false, so the caches are bypassed until some caller sets CacheValid to true.
		/// </summary>
		private static bool cacheValid = false;

		internal InteropModuleService()
		{
			IOTAService ideService = (IOTAService)ElreviaIDE.GetService(typeof(IOTAService));
			// Reads the Globals subkey under the IDE's base registry key for the current user.
			Microsoft.Win32.RegistryKey k = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(ideService.BaseRegistryKey + "\\Globals");
			if (k != null)
				{
					// A missing value defaults to "true", so caching is on unless the value says
					// otherwise. The comparison is case-sensitive: "1" and "true" enable it, while
					// "True" or "0" disable it.
					string cacheStr = (string)k.GetValue("InteropCache", "true");
					cacheEnabled = cacheStr == "1" || cacheStr == "true";
				}
		}

		Elrevia.Studio.ToolsAPI.IOTAModule IInteropModuleService.CreateModule(IInteropModule module)
		{
			return CreateModule(module);
		}

		IInteropModule IInteropModuleService.OTAModuleToInteropModule(Elrevia.Studio.ToolsAPI.IOTAModule module)
		{
			return OTAModuleToInteropModule(module);
		}

		///<include file='InteropModuleService.doc.xml' path='doc/createmodule/*'/>
		static public IOTAModule CreateModule(IInteropModule module)
		{
			// Passing null returns null, so callers such as GetOwnerModule and ActiveProject pass
			// a missing native module straight through.
			if (module == null)
				return null;
			// The lookup is by the native HashCode, not by reference. A different IInteropModule
			// reference with the same HashCode gets the existing wrapper.
			IOTAModule result = moduleHash[module.HashCode] as IOTAModule;
			if (result != null)
				return result;
			// Project is tested before project group, and the generic wrapper is the fallback. The
			// wrapper's runtime type is fixed when it is first created.
			if (module is IInteropProject)
				result = new OTAProject((IInteropProject)module);
			else if (module is IInteropProjectGroup)
				result = new OTAProjectGroup((IInteropProjectGroup)module);
			else
				result = new OTAModule(module);
			// Storing the wrapper here means later calls for the same module return this same
			// instance until ModuleDestroyed removes it.
			moduleHash[module.HashCode] = result;
			return result;
		}

		static private IInteropModule OTAModuleToInteropModule(IOTAModule module)
		{
			// The cast throws InvalidCastException unless the argument is a wrapper created in
			// this class.
			OTAModule otaModule = (OTAModule)module;
			return otaModule.InteropModule;
		}

		static private void ModuleDestroyed(IInteropModule module)
		{
			// Removing a key that is not present does nothing, so repeated destroy calls are
			// harmless.
			moduleHash.Remove(module.HashCode);
		}

		static public bool CacheValid
		{
			get
				{
					// Both flags are required: setting CacheValid to true has no effect while the
					// registry switch is off.
					return cacheEnabled && cacheValid;
				}
			set
				{
					cacheValid = value;
				}
		}

		///<include file='InteropModuleService.doc.xml' path='doc/otamodule/*'/>
		private class OTAModule : IOTAModule, IOTAServiceProvider, IDisposable, IInteropModuleNotifier
		{
			private IInteropModule module;
			private IServiceContainer services;
			/// <summary>
			/// The index returned by AddNotifier, which ReleaseObjects passes back to
			/// RemoveNotifier.
			/// </summary>
			private int notifyIndex;
			/// <summary>
			/// Released with FinalReleaseComObject in ReleaseObjects; its size comes from
			/// moduleFileCount.
			/// </summary>
			private IOTAEditor[] editors;
			/// <summary>
			/// Holds the editor last returned by CurrentEditor so that its COM reference can be
			/// released on the next read or on release.
			/// </summary>
			private IOTAEditor lastCurrentEditor;
			/// <summary>
			/// Cached FileName. Null means "query the native module"; Close, Save, the setter and
			/// ReleaseObjects set it back to null.
			/// </summary>
			private string fileName;
			private EventHandler beforeSaveHandler;

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.beforesave/*'/>
			public event EventHandler BeforeSave
			{
				// Each event uses an explicit delegate field so that the notifier callbacks below
				// can invoke it directly; a null field means there are no subscribers.
				add {beforeSaveHandler = (EventHandler)System.Delegate.Combine(beforeSaveHandler, value);}
				remove {beforeSaveHandler = (EventHandler)System.Delegate.Remove(beforeSaveHandler, value);}
			}

			private EventHandler afterSaveHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.aftersave/*'/>
			public event EventHandler AfterSave
			{
				add {afterSaveHandler = (EventHandler)System.Delegate.Combine(afterSaveHandler, value);}
				remove {afterSaveHandler = (EventHandler)System.Delegate.Remove(afterSaveHandler, value);}
			}

			private EventHandler closedHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.closed/*'/>
			public event EventHandler Closed
			{
				add {closedHandler = (EventHandler)System.Delegate.Combine(closedHandler, value);}
				remove {closedHandler = (EventHandler)System.Delegate.Remove(closedHandler, value);}
			}

			private EventHandler modifiedHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.modified/*'/>
			public event EventHandler Modified
			{
				add {modifiedHandler = (EventHandler)System.Delegate.Combine(modifiedHandler, value);}
				remove {modifiedHandler = (EventHandler)System.Delegate.Remove(modifiedHandler, value);}
			}

			private EventHandler renamedHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.renamed/*'/>
			public event EventHandler Renamed
			{
				add {renamedHandler = (EventHandler)System.Delegate.Combine(renamedHandler, value);}
				remove {renamedHandler = (EventHandler)System.Delegate.Remove(renamedHandler, value);}
			}

			private RenameNotificationEventHandler beforeRenameHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.beforerename/*'/>
			public event RenameNotificationEventHandler BeforeRename
			{
				add {beforeRenameHandler = (RenameNotificationEventHandler)System.Delegate.Combine(beforeRenameHandler, value);}
				remove {beforeRenameHandler = (RenameNotificationEventHandler)System.Delegate.Remove(beforeRenameHandler, value);}
			}

			private RenameNotificationEventHandler afterRenameHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.afterrename/*'/>
			public event RenameNotificationEventHandler AfterRename
			{
				add {afterRenameHandler = (RenameNotificationEventHandler)System.Delegate.Combine(afterRenameHandler, value);}
				remove {afterRenameHandler = (RenameNotificationEventHandler)System.Delegate.Remove(afterRenameHandler, value);}
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.otamodule/*'/>
			public OTAModule(IInteropModule module)
			{
				this.module = module;
				// The container is parented to the IDE's services, so a lookup that misses locally
				// falls back to the IDE before the native module is asked.
				this.services = new ServiceContainer(ElreviaIDE.Services);
				// Registers this wrapper for native callbacks; it stays registered until
				// ReleaseObjects removes it.
				notifyIndex = this.module.AddNotifier(this);
			}

			/// <summary>
			/// -1 means "not read yet"; ReleaseObjects resets it to -1.
			/// </summary>
			int moduleFileCount = -1;

			void IInteropModuleNotifier.BeforeRename(string oldFileName, string newFileName)
			{
				if (beforeRenameHandler != null)
					beforeRenameHandler(this, new RenameNotificationEventArgs(oldFileName, newFileName));
			}

			void IInteropModuleNotifier.AfterRename(string oldFileName, string newFileName)
			{
				// The cache is updated before AfterRename handlers run, so a FileName read inside
				// a handler returns the new name.
				fileName = newFileName;
				if (afterRenameHandler != null)
					afterRenameHandler(this, new RenameNotificationEventArgs(oldFileName, newFileName));
			}

			public override bool Equals(object obj)
			{
				OTAModule otherModule = obj as OTAModule;
				// Equality compares native HashCodes. Once the wrapper is released and module is
				// null, Equals returns false for every argument.
				return otherModule != null && module != null && otherModule.module != null && otherModule.module.HashCode == module.HashCode;
			}

			public override int GetHashCode()
			{
				// Matches Equals by returning the native HashCode; a released wrapper hashes to
				// -1.
				if (module != null)
					return module.HashCode;
				else
					return -1;
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.interopmodule/*'/>
			internal IInteropModule InteropModule
			{
				get
					{
						return module;
					}
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.afterwafe/*'/>
			void IInteropNotifier.AfterSave()
			{
				if (afterSaveHandler != null)
					afterSaveHandler(this, System.EventArgs.Empty);
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.beforesave/*'/>
			void IInteropNotifier.BeforeSave()
			{
				if (beforeSaveHandler != null)
					beforeSaveHandler(this, System.EventArgs.Empty);
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.destroyed/*'/>
			void IInteropNotifier.Destroyed()
			{
				ModuleDestroyed();
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.moduledestroyed/*'/>
			protected virtual void ModuleDestroyed()
			{
				// The null guard makes a second destroy notification do nothing, because
				// ReleaseObjects sets module to null.
				if (module != null)
				{
					// Closed is raised before the table entry and COM references are released, so
					// handlers can still read the module.
					if (closedHandler != null)
						closedHandler(this, System.EventArgs.Empty);
					// After this removal, a later CreateModule call for the same HashCode builds a
					// fresh wrapper.
					InteropModuleService.ModuleDestroyed(module);
					ReleaseObjects();
				}
			}

			/// <summary>
			/// Empty hook that subclasses override to update their caches when the module changes.
			/// </summary>
			protected virtual void ModuleModified()
			{
			}

			void IInteropNotifier.Modified()
			{
				// The hook runs before the Modified event, so any caches a subclass clears are
				// already reset when handlers run.
				ModuleModified();
				if (modifiedHandler != null)
					modifiedHandler(this, System.EventArgs.Empty);
			}

			bool IInteropModuleNotifier.CheckOverwrite()
			{
				// Always allows the overwrite to proceed.
				return true;
			}

			void IInteropModuleNotifier.ModuleRenamed(string newName)
			{
				// newName is not passed on; handlers receive EventArgs.Empty and must read the
				// name themselves.
				if (renamedHandler != null)
					renamedHandler(this, System.EventArgs.Empty);
			}

			void IDisposable.Dispose()
			{
				Dispose();
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.ReleaseLastCurrentEditor/*'/>
			protected virtual void ReleaseLastCurrentEditor()
			{
				if (lastCurrentEditor != null)
				{
					Marshal.ReleaseComObject(lastCurrentEditor);
					lastCurrentEditor = null;
				}
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.releaseobjects/*'/>
			protected virtual void ReleaseObjects()
			{
				// With services set to null, GetService returns null and RemoveService does
				// nothing from now on.
				services = null;
				if (module != null)
				{
					// The notifier is removed before the COM reference is released, while module
					// is still usable.
					module.RemoveNotifier(notifyIndex);
					Marshal.ReleaseComObject(module);
					module = null;
				}
				if (nativeServices != null)
				{
					// Only COM objects are released; managed service objects are simply dropped
					// with the list.
					foreach (object o in nativeServices)
					{
						if (Marshal.IsComObject(o))
							Marshal.ReleaseComObject(o);
					}
					nativeServices.Clear();
					nativeServices = null;
				}
				if (editors != null)
				{
					foreach (IOTAEditor editor in editors)
					{
						if (editor != null)
						{
							// FinalReleaseComObject drops every reference the runtime holds, not
							// just one.
							if (Marshal.IsComObject(editor))
								Marshal.FinalReleaseComObject(editor);
						}
					}
					editors = null;
				}
				fileName = null;
				moduleFileCount = -1;
				ReleaseLastCurrentEditor();
			}

			///<include file='InteropModuleService.doc.xml' path='doc/otamodule.dispose/*'/>
			protected virtual void Dispose()
			{
				ReleaseObjects();
			}

			// IOTAServiceProvider
			void IOTAServiceProvider.AddService(Type serviceType, object serviceHandler)
			{
				// The handler is registered both in the managed container and with the native
				// module, and RemoveService undoes both.
				services.AddService(serviceType, serviceHandler);
				module.AddService(serviceHandler);
			}

			/// <summary>
			/// Services obtained from the native module are kept here so each is fetched once and
			/// released in ReleaseObjects.
			/// </summary>
			System.Collections.ArrayList nativeServices;
			object IOTAServiceProvider.GetService(Type serviceType)
			{
				if (services != null)
				{
					// The lookup order is the managed container (including the IDE parent), then
					// previously fetched native services, then the native module itself.
					object result = services.GetService(serviceType);
					if (result == null)
					{
						if (nativeServices != null)
						{
							foreach (object o in nativeServices)
							{
								// The first cached object assignable to the type wins, in the
								// order the objects were added.
								if (serviceType.IsInstanceOfType(o))
									return o;
							}
						}
						result = module.GetService(serviceType);
						if (result != null)
						{
							if (nativeServices == null)
								nativeServices = new System.Collections.ArrayList();
							// Only non-null native results are cached, so a failed lookup is asked
							// of the native module again next time.
							nativeServices.Add(result);
						}
					}
					return result;
				}
				return null;
			}

			void IOTAServiceProvider.RemoveService(Type serviceType)
			{
				if (services != null)
				{
					if (module != null)
					{
						// The handler is looked up before it is removed from the container,
						// because the native side needs the handler object to unregister it.
						object serviceHandler = services.GetService(serviceType);
						if (serviceHandler != null)
							module.RemoveService(serviceHandler);
					}
					services.RemoveService(serviceType);
				}
			}

			IServiceContainer IOTAServiceProvider.ServiceContainer
			{
				get
					{
						return services;
					}
			}

			// IOTAModule
			bool IOTAModule.Close(bool forceClosed)
			{
				// Clearing the cached name makes the next FileName read query the native module
				// after the close.
				fileName = null;
				return module.Close(forceClosed);
			}

			bool IOTAModule.Save(bool changeName, bool forceSave)
			{
				// A save can rename the file when changeName is set, so the cached name is
				// dropped.
				fileName = null;
				return module.Save(changeName, forceSave);
			}

			string IOTAModule.FileName
			{
				get
					{
						if (module != null)
						{
							// With caching valid, the first read queries the native module and
							// later reads return the stored value until something clears it. With
							// CacheValid false, every read queries.
							if (fileName == null || !InteropModuleService.CacheValid)
								fileName = module.FileName;
							return fileName;
						}
						else
							return "";
					}
				set
					{
						if (module != null)
						{
							// The cache is cleared rather than set to value, so the next read
							// reports whatever name the native module actually holds.
							fileName = null;
							module.FileName = value;
						}
					}
			}

			string IOTAModule.FileSystem
			{
				get
					{
						if (module != null)
							return module.FileSystem;
						else
							return "";
					}
				set
					{
						if (module != null)
							module.FileSystem = value;
					}
			}

			int IOTAModule.ModuleFileCount
			{
				get
					{
						if (module != null)
						{
							// Same pattern as FileName. Only ReleaseObjects resets this count, so
							// it depends on CacheValid being turned off when the file set changes.
							if (moduleFileCount == -1 || !InteropModuleService.CacheValid)
							{
								moduleFileCount = module.ModuleFileCount;
							}
							return moduleFileCount;
						}
						else
							return 0;
					}
			}

			private void AddEditorToList(IOTAEditor editor, int index)
			{
				if (editors == null)
				{
					if (moduleFileCount == -1)
						moduleFileCount = module.ModuleFileCount;
					// Example: a module with 2 files gets slots 0 and 1; an index of 2 or more
					// throws IndexOutOfRangeException.
					editors = new IOTAEditor[moduleFileCount];
				}
				editors[index] = editor;
			}

			/// <summary>
			/// Returns the native editor directly; the wrapper keeps no reference to it.
			/// </summary>
			IOTAEditor IOTAModule.ModuleFileEditors(int index)
			{
				IOTAEditor result = null;
				if (module != null && result == null)
					result = module.ModuleFileEditor(index);
				return result;
			}

			IOTAEditor IOTAModule.CurrentEditor
			{
				get
					{
						if (module != null)
						{
							// Each read releases the editor returned by the previous read, so only
							// the most recent one is held here.
							ReleaseLastCurrentEditor();
							lastCurrentEditor = module.CurrentEditor;
							return lastCurrentEditor;
						}
						else
							return null;
					}
			}

			void IOTAModule.MarkModified()
			{
				if (module != null)
					module.MarkModified();
			}

			int IOTAModule.OwnerModuleCount
			{
				get
					{
						if (module != null)
							return module.OwnerModuleCount;
						else
							return 0;
					}
			}

			IOTAModule IOTAModule.GetOwnerModule(int index)
			{
				if (module != null)
				{
					IInteropModule interopModule = module.GetOwnerModule(index);
					// The owner is wrapped through CreateModule, so the caller gets the shared
					// wrapper for that module.
					return CreateModule(interopModule);
				}
				else
					return null;
			}

			void IOTAModule.Show()
			{
				module.Show();
			}

			void IOTAModule.ShowFileName(string fileName)
			{
				module.ShowFileName(fileName);
			}
		}

		private class OTAProjectOptions : IOTAProjectOptions, IDisposable
		{
			private IOTAProjectOptions options;
			private IOTAProjectOptionsConfigurations configurations;

			public OTAProjectOptions(IOTAProjectOptions options)
			{
				this.options = options;
				// TargetName is read once at construction and then refreshed only while CacheValid
				// is false.
				targetName = options.TargetName;
				// The same native object is viewed through a second interface; the result is null
				// if that interface is not supported.
				configurations = options as IOTAProjectOptionsConfigurations;
			}

			void IDisposable.Dispose()
			{
				Marshal.FinalReleaseComObject(options);
				options = null;
				if (configurations != null)
					Marshal.FinalReleaseComObject(configurations);
				configurations = null;
			}

			public bool ModifiedState
			{
				get { return options.ModifiedState; }
				set { options.ModifiedState = value; }
			}

			private string targetName;
			public  string TargetName
			{
				get
				{
					// Refreshed from the native options on every read unless caching is valid.
					if (targetName == null || !CacheValid)
						targetName = options.TargetName;
					return targetName;
				}
			}

			public void EditOptions()
			{
				options.EditOptions();
			}

			public object GetOptionValue(string ValueName)
			{
				return options.GetOptionValue(ValueName);
			}

			public void SetOptionValue(string ValueName, object Value)
			{
				options.SetOptionValue(ValueName, Value);
			}

			public IOTAOptionNames OptionNames
			{
				get { return options.OptionNames; }
			}

			public IOTAProjectOptionsConfigurations Configurations
			{
				get { return configurations; }
			}
		}
 
		private class OTAProject : OTAModule, IOTAProject, IInteropProjectNotifier, ISilentProjectFileRemove
		{
			private IInteropProject project;
			/// <summary>
			/// Read once in the constructor and never refreshed.
			/// </summary>
			private string personality;
			/// <summary>
			/// Cached module file names, filled by LoadModuleFileNames and cleared by the add,
			/// remove and rename notifications.
			/// </summary>
			private System.Collections.Generic.List<string> moduleFileNames;

			public OTAProject(IInteropProject project)
				: base(project)
			{
				this.project = project;
				if (project != null)
				{
					personality = project.Personality;
					// Options are created eagerly here. If ReleaseObjects later clears them,
					// ProjectOptions creates them again only while project is non-null.
					options = new OTAProjectOptions(project.ProjectOptions);
					moduleCount = project.ModuleCount;
				}
			}

			internal IInteropProject InteropProject
			{
				get
				{
					return project;
				}
			}

			protected override void ReleaseObjects()
			{
				// The base call removes the notifier and releases module, which is the same object
				// as project, before the project reference is fully released.
				base.ReleaseObjects();
				if (project != null)
				{
					Marshal.FinalReleaseComObject(project);
					project = null;
				}
				if (options != null)
				{
					((IDisposable)options).Dispose();
					options = null;
				}
				if (dependencies != null)
				{
					((IDisposable)dependencies).Dispose();
					dependencies = null;
				}
				moduleFileNames = null;
				moduleCount = -1;
			}

			protected override void ModuleModified()
			{
				base.ModuleModified(); // no caching for OTAProjects
			}

			internal IOTAProjectDependenciesList Dependencies
			{
				get
				{
					return dependencies;
				}
				set
				{
					// Replacing the list with a different one disposes the old one; assigning null
					// disposes the current list, which is how the group drops stale dependencies.
					if (dependencies != null && dependencies != value)
						((IDisposable)dependencies).Dispose();
					dependencies = value;
				}
			}

			int moduleCount = -1;
			int IOTAProject.ModuleCount
			{
				get
					{
						if (project != null)
						{
							// -1 or invalid caching forces a native query; add, remove and rename
							// operations reset this count to -1.
							if (moduleCount == -1 || !CacheValid)
								moduleCount = project.ModuleCount;
							return moduleCount;
						}
						else
							return 0;
					}
			}

			IOTAModuleInfo IOTAProject.GetModuleInfo(int index)
			{
				if (project != null)
					return project.GetModuleInfo(index);
				else
					return null;
			}

			private void LoadModuleFileNames()
			{
				// Locking lets concurrent callers load the list once; the null check inside the
				// lock skips the load if another caller already finished it.
				lock(this)
				{
					if (moduleFileNames == null)
					{
						// Refreshes moduleCount as a side effect, so the count and the list
						// describe the same moment.
						moduleCount = project.ModuleCount;
						string[] Files = new string[moduleCount];
						project.GetModuleFileNames(moduleCount, ref Files);
						moduleFileNames = new System.Collections.Generic.List<string>(Files);
					}
				}
			}

			string IOTAProject.GetModuleFileName(int index)
			{
				if (project == null)
					return null;
				if (CacheValid)
				{
					if (moduleFileNames == null)
						LoadModuleFileNames();

					// Example: with 3 cached names, index 3 returns null instead of throwing, but
					// a negative index throws ArgumentOutOfRangeException from the list.
					if (moduleFileNames.Count <= index)
						return null;
					else
						return moduleFileNames[index];
				}
				else
					return project.GetModuleFileName(index);
			}

			IOTAProjectOptions options;
			IOTAProjectOptions IOTAProject.ProjectOptions
			{
				get
				{
					if (options == null && project != null)
						options = new OTAProjectOptions(project.ProjectOptions);
					return options;
				}
			}

			IOTAProjectBuilder IOTAProject.ProjectBuilder
			{
				get
				{
					if (project != null)
						return project.ProjectBuilder;
					else
						return null;
				}
			}

			Guid IOTAProject.ProjectGUID
			{
				get
				{
					if (project != null)
						return project.ProjectGUID;
					else
						return new Guid();
				}
			}

			IOTAProjectDependenciesList dependencies;

			// IInteropProjectNotifier
			private ModuleAddedRemovedEventHandler moduleAddedHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otaproject.moduleadded/*'/>
			public event ModuleAddedRemovedEventHandler ModuleAdded
			{
				add {moduleAddedHandler = (ModuleAddedRemovedEventHandler)System.Delegate.Combine(moduleAddedHandler, value);}
				remove {moduleAddedHandler = (ModuleAddedRemovedEventHandler)System.Delegate.Remove(moduleAddedHandler, value);}
			}

			private ModuleAddedRemovedEventHandler moduleRemovedHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otaproject.moduleremoved/*'/>
			public event ModuleAddedRemovedEventHandler ModuleRemoved
			{
				add {moduleRemovedHandler = (ModuleAddedRemovedEventHandler)System.Delegate.Combine(moduleRemovedHandler, value);}
				remove {moduleRemovedHandler = (ModuleAddedRemovedEventHandler)System.Delegate.Remove(moduleRemovedHandler, value);}
			}

			private ModuleRenamedEventHandler moduleRenamedHandler;
			///<include file='InteropModuleService.doc.xml' path='doc/otaproject.modulerenamed/*'/>
			public event ModuleRenamedEventHandler ModuleRenamed
			{
				add {moduleRenamedHandler = (ModuleRenamedEventHandler)System.Delegate.Combine(moduleRenamedHandler, value);}
				remove {moduleRenamedHandler = (ModuleRenamedEventHandler)System.Delegate.Remove(moduleRenamedHandler, value);}
			}

			void IInteropProjectNotifier.ModuleAdded(string filename)
			{
				// Resetting both caches makes the next count or name read go back to the native
				// project.
				moduleCount = -1;
				if (moduleAddedHandler != null)
					moduleAddedHandler(this, new ModuleAddedRemovedEventArgs(this, filename));
				moduleFileNames = null;
			}

			void IInteropProjectNotifier.ModuleRemoved(string filename)
			{
				moduleCount = -1;
				if (moduleRemovedHandler != null)
					moduleRemovedHandler(this, new ModuleAddedRemovedEventArgs(this, filename));
				moduleFileNames = null;
			}

			void IInteropProjectNotifier.ModuleRenamed(string oldfilename, string newfilename)
			{
				moduleCount = -1;
				if (moduleRenamedHandler != null)
					moduleRenamedHandler(this, new ModuleRenamedEventArgs(this, oldfilename, newfilename));
				moduleFileNames = null;
			}

			void IOTAProject.AddFile(string fileName)
			{
				// Only the count is reset here; the file-name list is cleared in the notifier
				// callbacks above.
				moduleCount = -1;
				project.AddFile(fileName);
			}

			void IOTAProject.AddFile(string fileName, string parentFile)
			{
				moduleCount = -1;
				project.AddFile(fileName, parentFile);
			}

			void IOTAProject.AddFile(string fileName, bool isUnit)
			{
				moduleCount = -1;
				project.AddFile(fileName, isUnit);
			}

			void IOTAProject.RemoveFile(string fileName)
			{
				moduleCount = -1;
				project.RemoveFile(fileName);
			}

			bool IOTAProject.FileInProject(string fileName)
			{
				return project.FileInProject(fileName);
			}

			void IOTAProject.Activate()
			{
				project.Activate();
			}

			void IOTAProject.Rename(string OldFileName, string NewFileName)
			{
				project.Rename(OldFileName, NewFileName);
			}

			string IOTAProject.Personality
			{
				get
				{
					return personality;
				}
			}

			string IOTAProject.CurrentConfiguration
			{
				get
				{
					return project.CurrentConfiguration;
				}
			}

			string IOTAProject.CurrentPlatform
			{
				get
				{
					return project.CurrentPlatform;
				}
			}

			// ISilentProjectFileRemove
			void ISilentProjectFileRemove.SilentRemoveFile(string fileName)
			{
				moduleCount = -1;
				project.SilentRemoveFile(fileName);
			}
		}

		/// <summary>
		/// Wraps a native dependency list. It caches the project count and wraps entries through
		/// CreateModule.
		/// </summary>
		private class OTAProjectDependenciesList : IOTAProjectDependenciesList, IDisposable
		{
			private IInteropProjectDependenciesList dependenciesList;

			public OTAProjectDependenciesList(IInteropProjectDependenciesList dependenciesList)
			{
				this.dependenciesList = dependenciesList;
				// The count is read eagerly, so every later read while caching is valid returns
				// this value.
				projectCount = dependenciesList.ProjectCount;
			}

			void IDisposable.Dispose()
			{
				Marshal.FinalReleaseComObject(dependenciesList);
				dependenciesList = null;
			}

			void IOTAProjectDependenciesList.AddProject(IOTAProject project)
			{
				// Requires an OTAProject wrapper; any other IOTAProject throws
				// InvalidCastException.
				dependenciesList.AddProject(((OTAProject)project).InteropProject);
			}

			private int projectCount = -1;
			int IOTAProjectDependenciesList.ProjectCount
			{
				get
				{
					if (projectCount == -1 || !CacheValid)
						projectCount = dependenciesList.ProjectCount;
					return projectCount;
				}
			}

			IOTAProject IOTAProjectDependenciesList.this[int index]
			{
				get
				{
					// Entries come back as the shared wrappers from the table; an entry that is
					// not a project yields null.
					return CreateModule(dependenciesList[index]) as IOTAProject;
				}
			}

			void IOTAProjectDependenciesList.RemoveProject(IOTAProject project)
			{
				dependenciesList.RemoveProject(((OTAProject)project).InteropProject);
			}

			/// <summary>
			/// Exposes the native list so SetProjectDependencies can hand it to the native group.
			/// </summary>
			internal IInteropProjectDependenciesList dependencies
			{
				get { return dependenciesList; }
			}
		}

		/// <summary>
		/// Wraps a native project group. It loads project wrappers and their dependency lists at
		/// construction and caches them when caching is enabled.
		/// </summary>
		private class OTAProjectGroup : OTAModule, IOTAProjectGroup, IOTAProjectGroupProjectDependencies
		{
			private IInteropProjectGroup group;
			private IInteropProjectGroupProjectDependencies dependencies;
			private System.Collections.Generic.List<IOTAProject> projects;

			public OTAProjectGroup(IInteropProjectGroup group)
				: base(group)
			{
				this.group = group;
				// The group must also implement the dependencies interface, or construction throws
				// InvalidCastException.
				dependencies = (IInteropProjectGroupProjectDependencies)group;
				// Projects are loaded at construction whether or not caching is enabled.
				LoadProjects();
			}

			protected override void ReleaseObjects()
			{
				base.ReleaseObjects();
				if (group != null)
				{
					Marshal.FinalReleaseComObject(group);
					group = null;
				}
				if (dependencies != null)
				{
					Marshal.FinalReleaseComObject(dependencies);
					dependencies = null;
				}
				// Cached project wrappers are destroyed only when caching is enabled; otherwise
				// the list is kept.
				if (cacheEnabled)
					ReleaseCachedProjects(true);
			}

			/// <summary>
			/// With doDispose true, each project is removed from the table and disposed. With
			/// false, only the list is dropped, and LoadProjects later gets the same wrappers back
			/// from the table.
			/// </summary>
			protected void ReleaseCachedProjects(bool doDispose)
			{
				if (projects != null)
				{
					if (doDispose)
					{
						foreach (IOTAProject project in projects)
						{
							IInteropModule interopModule = InteropModuleService.OTAModuleToInteropModule(project);
							if (interopModule != null)
								InteropModuleService.ModuleDestroyed(interopModule);
							((IDisposable)project).Dispose();
						}
					}
					projects = null;
				}
				projectCount = -1;
			}

			protected override void ModuleDestroyed()
			{
				projectCount = -1;
				base.ModuleDestroyed();
			}

			protected override void ModuleModified()
			{
				if (cacheEnabled)
				{
					// Example: 3 projects are cached and the group now reports 4, so the list is
					// dropped and the next indexer read reloads all 4. If the count is unchanged,
					// only each project's dependency list is cleared.
					if (projectCount != group.ProjectCount)
						ReleaseCachedProjects(false);
					else if (projects != null)
					{
						foreach (IOTAProject project in projects)
							((OTAProject)project).Dependencies = null;
					}
				}
				base.ModuleModified();
			}

			void IOTAProjectGroup.AddNewProject()
			{
				group.AddNewProject();
			}

			void IOTAProjectGroup.AddExistingProject()
			{
				group.AddExistingProject();
			}

			void IOTAProjectGroup.RemoveProject(IOTAProject project)
			{
				group.RemoveProject(((OTAProject)project).InteropProject);
			}

			IOTAProject IOTAProjectGroup.ActiveProject
			{
				get
				{
					// A group with no active project passes null through CreateModule and returns
					// null.
					return CreateModule(group.ActiveProject) as IOTAProject;
				}
				set
				{
					if (value == null)
						group.ActiveProject = null;
					else
						group.ActiveProject = ((OTAProject)value).InteropProject;
				}
			}

			private int projectCount = -1;
			int IOTAProjectGroup.ProjectCount
			{
				get
				{
					if (projectCount == -1 || !CacheValid)
						projectCount = group.ProjectCount;
					return projectCount;
				}
			}

			private void LoadProjects()
			{
				lock(this)
				{
					if (projects == null)
					{
						projects = new System.Collections.Generic.List<IOTAProject>();
						// Also sets projectCount, so the count and the list match after loading.
						projectCount = group.ProjectCount;

						for (int i=0;i<projectCount;i++)
						{
							// Each project goes through CreateModule so the list shares the
							// wrappers in the table. The dependencies call then primes each
							// project's cached list when caching is enabled.
							IOTAProject project = CreateModule(group[i]) as IOTAProject;
							projects.Add(project);
							((IOTAProjectGroupProjectDependencies)this).GetProjectDependencies(project);
						}
					}
				}
			}

			IOTAProject IOTAProjectGroup.this[int index]
			{
				get
				{
					// Rebuilds a list dropped by ModuleModified or ReleaseCachedProjects.
					if (cacheEnabled && projects == null)
						LoadProjects();
					// With caching valid, an index outside the list throws
					// ArgumentOutOfRangeException. Otherwise the native group is asked on every
					// read.
					if (CacheValid)
						return projects[index];
					else
						return CreateModule(group[index]) as IOTAProject;
				}
			}

			/// <summary>
			/// Returns a new wrapper on each call; it is not stored on any project.
			/// </summary>
			IOTAProjectDependenciesList IOTAProjectGroupProjectDependencies.GetEmptyProjectDependenciesList()
			{
				if (dependencies != null)
					return new OTAProjectDependenciesList(dependencies.GetEmptyProjectDependenciesList());
				else
					return null;
			}

			IOTAProjectDependenciesList IOTAProjectGroupProjectDependencies.GetProjectDependencies(IOTAProject project)
			{
				if (dependencies != null)
				{
					OTAProject otaProject = project as OTAProject;
					IOTAProjectDependenciesList result = otaProject.Dependencies;
					// Reuses the project's stored list only while caching is valid; otherwise a
					// new wrapper is built around a fresh native query.
					if (result == null || !CacheValid)
					{
						result = new OTAProjectDependenciesList(dependencies.GetProjectDependencies(otaProject.InteropProject));
						// The new list is stored on the project only when caching is enabled, and
						// storing it disposes any different list held before.
						if (cacheEnabled)
							otaProject.Dependencies = result;
					}
					return result;
				}
				else
					return null;
			}

			/// <summary>
			/// Always builds a new, uncached wrapper.
			/// </summary>
			IOTAProjectDependenciesList IOTAProjectGroupProjectDependencies.GetValidProjectDependencies(IOTAProject project)
			{
				if (dependencies != null)
					return new OTAProjectDependenciesList(dependencies.GetValidProjectDependencies(((OTAProject)project).InteropProject));
				else
					return null;
			}

			void IOTAProjectGroupProjectDependencies.SetProjectDependencies(IOTAProject project, IOTAProjectDependenciesList dependencies)
			{
				if (this.dependencies != null)
				{
					OTAProject otaProject = project as OTAProject;
					// The caller's list must be an OTAProjectDependenciesList, whose native list
					// is passed to the group. That wrapper then becomes the project's cached
					// dependencies.
					this.dependencies.SetProjectDependencies(otaProject.InteropProject, ((OTAProjectDependenciesList)dependencies).dependencies);
					otaProject.Dependencies = dependencies;
				}
			}
		}
	}
}

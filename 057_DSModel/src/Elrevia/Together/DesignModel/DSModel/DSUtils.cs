using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;

using VFS;

using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils.Enums;

using Elrevia.Together.InternalAPI.Diagnostics;
using Elrevia.Together.InternalAPI.Util.Persistence;
using ProjType = Elrevia.Together.OpenAPI3.IDECore.Project;


namespace Elrevia.Together.DesignModel.DSModel
{
	using Elrevia.Together.DesignModel.DSModel.Impl;
	using Elrevia.Together.DesignModel.DSModel.Impl.unified;
	using Elrevia.Together.DesignModel.DSModel.Impl.virtualfile;

	/// <summary>
	/// Helper functions for the design model.
	/// </summary>
	public class DSUtils
	{
		///////////////////////////////////////////////////////////////////////////////////////////
		// Public constants

		/// <summary>
		/// Entity type diagram
		/// </summary>
		public const string ENTITY_TYPE_VIEW = "view";

		/// <summary>
		/// Entity type node
		/// </summary>
		public const string ENTITY_TYPE_NODE = "node";

		/// <summary>
		/// Entity type link
		/// </summary>
		public const string ENTITY_TYPE_LINK = "link";

		/// <summary>
		/// Entity type property reference
		/// </summary>
		public const string ENTITY_TYPE_PROPERTYREF = "property-reference";
		///////////////////////////////////////////////////////////////////////////////////////////
		// Private constants

		private static char[] UIN_SEPARATOR = new char[] { ':' };

		private static char[] PATH_SEPARATORS = {
													Path.DirectorySeparatorChar,
													Path.AltDirectorySeparatorChar, ' ' };

        private static readonly string MODEL_FILENAME = DiagramName.DEFAULT_FILE + FilesAndDiagrams.GetDiagramFileExtension("Package");

        /// <summary>
        /// Gets the UML version of the project that contains the element.
        /// </summary>
        /// <param name="dsE">The element to start from.</param>
        /// <returns>UML version of the project, or 0 if it cannot be determined.</returns>
        internal static ProjType.UMLVersion getUmlVersionProject(IDSElement dsE)
        {
            ProjType.UMLVersion retVal = 0; // 0 = undefined

             // Walks up to the nearest package. If none exists, the result stays 0, meaning
             // undefined.
             while (!(dsE is IDSPackage) && dsE != null)
            {
                dsE = dsE.Parent;
            }
            IDSPackage dsPackage = dsE as IDSPackage;
           
            if (dsPackage != null)
                {
                ProjType.IIdeProject project = (ProjType.IIdeProject)IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(dsPackage.Project);
                if (project != null && project.TGProject != null)
                {
                    retVal = project.TGProject.UMLVersion;
                }
            }
           
            return retVal;
        }

	    /// <summary>
		/// Determines whether element is read only.
		/// </summary>
		/// <param name="dsElement">The element to be checked.</param>
		/// <returns>
		/// <code>true</code> if the element is read only in this diagram, <code>false</code> otherwise.
		///
		/// </returns>
		public static bool IsElementReadOnly(IDSElement dsElement)
		{
			IDSDiagram diagram = getDiagram(dsElement);
			bool isReadOnly = (diagram == null || diagram.IsReadonly);
			return isReadOnly;
		}

		/// <summary>
		/// Determines whether element is resolved.
		/// </summary>
		/// <param name="dsElement">The element to be checked.</param>
		/// <returns>
		/// <code>true</code> if the element is resolved in this diagram, <code>false</code> otherwise.
		/// </returns>
		public static bool IsResolved(IDSElement dsElement)
		{
			bool isResolved = false;
			if (dsElement != null)
				isResolved = dsElement.Id != -1;
			return isResolved;
		}

		public static string CombinePaths(string sPath, string sFolder)
		{
			string strRet = null;
			// One leading separator is removed from sFolder, otherwise Path.Combine would return
			// sFolder alone as a rooted path. Example: ("C:\m", "\a") gives "C:\m\a". A null
			// sPath, or a combine failure, returns null.
			sFolder = (sFolder.Length > 0 && sFolder[0].Equals(Path.DirectorySeparatorChar))
				? sFolder.Substring(1) : sFolder;
			try
			{
				if (sPath != null)
					strRet = Path.Combine(sPath, sFolder);
			}
			catch (Exception e)
			{
				GlobalLog.Instance.TraceException("DSModel", "DSUtils", e);
			}
			return strRet;
		}

		// --------------------------------------------------------------------------------

		/// <summary>
		/// Generates new names for elements of the diagram.
		/// </summary>
		/// <param name="dsElement">The element that needs name generation.</param>
		/// <param name="metaclass">The metaclass for which names are generated.</param>
		/// <returns>New generated name.</returns>
		public static string GenerateNewDSElementName(IDSElement dsElement, string metaclass)
		{
			ArrayList usedNames = new ArrayList();
			if (dsElement != null)
			{
				foreach (IDSElement element in dsElement.GetChildElements())
				{
					if (element is IDSDiagramElement)
					{
						IDSDiagramElement dsDiagElement = (IDSDiagramElement)element;
						// Names are collected from the whole subtree of diagram elements, not only
						// from direct children.
						addName(dsDiagElement, usedNames, metaclass);
					}
				}
			}

			return UniqueName(metaclass, usedNames);
		}

		/// <summary>
		/// Generates member name.
		/// </summary>
		/// <param name="dsElement">The element that needs name generation.</param>
		/// <param name="sShapetype">The metaclass of the child elements.</param>
		/// <returns>The memer name.</returns>
		public static string GenerateNameForMember(IDSElement dsElement, string sShapetype)
		{
			ArrayList usedNames = new ArrayList();
			foreach (IDSDiagramElement element in dsElement.GetChildElements())
			{
				addName(element, usedNames, sShapetype);
			}

			return UniqueName(sShapetype, usedNames);
		}

		/// <summary>
		/// Generates <code>PropertyEnumeration</code>.
		/// </summary>
		/// <param name="element">The wrapper element for the <code>PropertyEnumeration</code>.</param>
		/// <returns><code>PropertyEnumeration</code></returns>
		public static PropertyEnumeration GenerateDSProperties(string propName, Element element, IDSElement dsElement)
		{
			ArrayList al = new ArrayList();
			if (dsElement != null)
			{
				IEnumerable enm = null;
				if (propName == null)
					enm = dsElement.GetProperties();
				else
					enm = dsElement.GetProperties(propName);

				foreach (IDSProperty property in enm)
				{
					Property prop = new ModelPropertyAdapter(property, element);
					al.Add(prop);
				}
			}
			return Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreatePropertyEnumeration(al);
		}

		/// <summary>
		/// Gets the names of all the properties defined on the <code>IDSElement</code>.
		/// </summary>
		/// <param name="dsElement"></param>
		/// <returns>Property names of the <code>IDSElement</code>.</returns>
		public static ICollection GetDSPropertyNames(IDSElement dsElement)
		{
			ArrayList names = new ArrayList();
			if (dsElement != null)
			{
				IEnumerable enm = dsElement.GetProperties();
				foreach (IDSProperty property in enm)
				{
					names.Add(property.Name);
				}
			}
			return names;
		}

		/// <summary>
		/// Creates a model property wrapping the <code>IDSProperty</code>.
		/// </summary>
		/// <param name="dsProperty">The <code>IDSProperty</code> to be wrapped.</param>
		/// <param name="element">The element owning the property.</param>
		public static Property CreateProperty(IDSProperty dsProperty, Element element)
		{
			return new ModelPropertyAdapter(dsProperty, element);
		}

		/**
		 * <p>Create an <code>EntityEnumeration</code> containing linked IDs for the specified
		 * participant element. The returned enumeration may be empty.</p>
		 * @param The participant ID (UIN) to find all linked elements for.
		 * @return An <code>EntityEnumeration</code> containing the linked elements. This enumeration never contains duplicates.
		 * It may contain ports of DiagramItems, as long as the relationship exists in the underlying model.
		 * @precondition The specified DesignModel element exists in the design model (is referenced by at least one diagram).
		 */
		public static EntityEnumeration findLinksWithParticipant(String participantUin)
		{
			LinksearchVisitorImpl linksearcher = new LinksearchVisitorImpl(UinHelper.getUid(participantUin), false);
			DesignModelAccess.Model.accept(linksearcher);
			return EnumerationConverter.CreateEntityEnumeration((ArrayList)linksearcher.getResult());
		}


		public static IEnumerable findDSLinksWithParticipant(string participant, bool partialName)
		{
			LinksearchDSVisitorImpl linksearcher = new LinksearchDSVisitorImpl(participant, partialName);
			DSModelImpl.Instance.accept(linksearcher);
			return linksearcher.getResult();
		}

		/// <summary>
		/// For all reference DSIDs references
		/// replace oldPuin with newPuin
		/// </summary>
		public static void ReplaceReferences(string oldPuin, string newPuin)
		{
			string oldSearchString = oldPuin;
			string newSearchString = newPuin;

			// A project rename is handled entirely by the model, and reference text is not
			// rewritten.
			if (UniqueNameUtil.isProjectPUIN(oldPuin))
			{
				UniqueNameUtil.convertUin2Qualified(oldPuin, out string oldProjectName);

				UniqueNameUtil.convertUin2Qualified(newPuin, out string newProjectName);

				DSModelImpl.Instance.RenameProjectReferences(oldProjectName, newProjectName);
				return;
			}
			else if (UniqueNameUtil.isUmlPackagePUIN(oldPuin))
			{
				string oldQualifiedName = UniqueNameUtil.convertUin2Qualified(oldPuin, out string oldProjectName);
				// The search text is ':' + external project + ':' + qualified name + '.'. The
				// trailing dot matches only members of the package, so similarly named sibling
				// packages are untouched.
				oldSearchString = ':' + UniqueNameUtil.getExternalProjectName(oldProjectName) + ':' + oldQualifiedName + ".";

				string newQualifiedName = UniqueNameUtil.convertUin2Qualified(newPuin, out string newProjectName);
				newSearchString = ':' + UniqueNameUtil.getExternalProjectName(newProjectName) + ':' + newQualifiedName + ".";

				foreach (string diagramUid in CacheManager.Instance.allReferences())
				{
					IDSElement diagram = DSModelImpl.Instance.FindByUid(diagramUid);
					if (diagram == null || !UniqueNameUtil.isUmlPackagePUIN(diagram.OriginUid))
						continue;

					string oldChildPackage = oldPuin + '.';
					string newChildPackage = newPuin + '.';
					if (diagram.OriginUid.StartsWith(oldChildPackage))
					{
						diagram.OriginUid = diagram.OriginUid.Replace(oldChildPackage, newChildPackage);
						// Only diagrams whose origin is a package PUIN are visited. A child
						// package prefix is rewritten in place, and an exact match is replaced
						// whole.
						DSModelImpl.Instance.registerChanged(diagram, false);
					}
					else if (diagram.OriginUid.Equals(oldPuin))
					{
						diagram.OriginUid = newPuin;
						DSModelImpl.Instance.registerChanged(diagram, false);
					}
				}
			}

			ReplaceIdInDiagrams(oldSearchString, newSearchString);

			// check if the diagram is shown as referenced by other diagrams
			if (oldSearchString != oldPuin)
			{
				ReplaceIdInDiagrams(oldPuin, newPuin);
			}
		}

		private static void ReplaceIdInDiagrams(string oldSearchString, string newSearchString)
		{
			ICollection paths;

			IEnumerable diagrams = DSModelImpl.Instance.FindDiagramsWithString(oldSearchString, out paths);

			if (paths == null)
				return;

			Elrevia.Together.InternalAPI.Util.Hashset modifiedDiagrams = new Elrevia.Together.InternalAPI.Util.Hashset();

			Hashtable elementsToFix = new Hashtable();
			foreach (string diagramId in diagrams)
			{
				IDSDiagram diag = DSModelImpl.Instance.FindByUid(diagramId) as IDSDiagram;
				if (diag == null)
					continue;

				modifiedDiagrams.Add(diag.Uid);
				CollectDescendants(diag, elementsToFix);
			}

			foreach (DictionaryEntry entry in elementsToFix)
			{
				IDSDiagramElement diagramElement = entry.Key as IDSDiagramElement;
				if (diagramElement != null && diagramElement.IsReference)
				{
					string ouid = diagramElement.OriginUid;
					int rIndex = ouid.IndexOf(oldSearchString);
					// rIndex is computed before the null check, so a null OriginUid throws here.
					// The last condition skips ids where the new text sits at the same index as
					// the old one, i.e. where the old PUIN is a prefix of the new one, so the
					// replacement never repeats.
					if (ouid != null && rIndex != -1 &&
						// do nothing when old pUin is a part of new one
						ouid != newSearchString && ouid.IndexOf(newSearchString) != ouid.IndexOf(oldSearchString))
					{
						string newString = ouid.Replace(oldSearchString, newSearchString);
						diagramElement.OriginUid = newString;
					}
				}
			}

			// now update diagrams in the referenced packages that are not loaded into OpenApi
			foreach (string path in paths)
			{
				UnifiedDiagramDataLoader loader = CacheManager.Instance.getLoaderByPath(path);
				if (loader == null || !modifiedDiagrams.Contains(loader.getUid()))
					TextReplacer.replaceTextInDiagram(path, oldSearchString, newSearchString);
			}
		}

		public static void PutDiagramToChanged(IDSDiagram diagram)
		{
			DSModelImpl.Instance.registerChanged(diagram, false);
		}

		private static void CollectDescendants(IDSElement elem, Hashtable ht)
		{
			foreach (DSBaseElement elem2 in elem.GetChildElements())
			{
				// Maps each descendant to its parent, so moved elements can have their handlers
				// reattached under the right owner.
				ht[elem2] = elem2.Parent;
				CollectDescendants(elem2, ht);
			}
		}

        public static IDSDiagram getDiagram(IDSElement dsElement)
        {
            IDSDiagram diagram = null;

            // A diagram yields itself and a diagram element yields its storage when that is a
            // diagram. Any other element yields null, and IsElementReadOnly counts that as
            // read-only.
            if (dsElement is IDSDiagram)
            {
                diagram = (IDSDiagram)dsElement;
            }
            else if (dsElement is IDSDiagramElement)
            {
                diagram = ((IDSDiagramElement)dsElement).Storage as IDSDiagram;
            }
            return diagram;
        }

		public static IDSPackage getPackage(IDSElement dsElement)
		{
			IDSPackage package = null;

			if (dsElement is IDSPackage)
			{
				package = (IDSPackage)dsElement;
			}
			else if (dsElement is IDSDiagram)
			{
				package = (IDSPackage)((IDSDiagram)dsElement).Parent;
			}
			else if (dsElement is IDSDiagramElement)
			{
				IDSStorage storage = ((IDSDiagramElement)dsElement).Storage;
				package = (storage is IDSPackage) ? (IDSPackage)storage : (IDSPackage)storage.Parent;
			}

			return package;
		}

        public static IDSStorage getStorage(IDSElement dsElement)
        {
            if (dsElement is IDSStorage)
            {
                return (IDSStorage)dsElement;
            }
            if (dsElement is IDSDiagramElement)
            {
                return ((IDSDiagramElement)dsElement).Storage;
            }
            else return getPackage(dsElement);
        }

		///////////////////////////////////////////////////////////////////////////////////////////
		// private helper methods

		private static void addName(IDSDiagramElement element, ArrayList usedNames, string metaclass)
		{
			usedNames.Add(element.getProperty("$name"));

			foreach (IDSDiagramElement child in element.GetChildElements())
			{
				addName(child, usedNames, metaclass);
			}
		}

		/// <summary>
		/// Numbering starts at 1: "Class1", "Class2" and so on, skipping any name in use. The
		/// lookup is linear, so many names make this quadratic.
		/// </summary>
		private static string UniqueName(string metaclass, ArrayList usedNames)
		{
			string newName;
			int i = 1;
			do
			{
				newName = metaclass + (i++).ToString();
			} while (usedNames.IndexOf(newName) >= 0);
			return newName;
		}

        internal static bool readBoolean(String project, String key, bool defVal)
        {
            bool result = defVal;

            try
            {
                IDesignerConfig config = TogetherConfigManagerAccess.Instance.GetConfigForProject(project);
                if (config == null)
                {
                    config = TogetherConfigManagerAccess.Instance.GetConfigForSolution();
                }

                // Any failure, including a missing config or a non-bool value, falls back to
                // defVal.
                IDesignerConfigItem item = config.Items[key];
                if (item != null)
                    result = (bool)item.Value;
            }
            catch (Exception)
            {
            }

            return result;
        }

		/// <summary>
		/// Finds an item in the design model starting from <code>root</code>. <p>
		/// Tests whether nodes in the tree satisfy a given predicate.
		/// <p>
		/// Search the tree until a node satisfies the test.
		/// </summary>
		/// <param name="root">the parent of the tree to start finding; this element
		/// itself will not be included in the search</param>
		/// <param name="p">A delegate predicate for the test.</param>
		/// <returns>the nearest matching node found otherwise null</returns>
		public static IDSElement Find(IDSElement root, Predicate<IDSElement> p)
		{
			IDSElement elem = null;
			// Depth-first, checking each child before its subtree, so the first match in document
			// order wins. The root itself is never tested.
			foreach (IDSElement it in root.GetChildElements())
			{
				if (p(it))
				{
					elem = it;
					break;
				}
				else if ((elem = Find(it, p)) != null) break;
			}
			return elem;
		}

		///////////////////////////////////////////////////////////////////////////////////////////
		// nested classes

        public abstract class FilesAndDiagrams
        {
            //---------------------------------------------------------------------
            // If the characters `/\*?:;"<> are used, Win32 will go into panic mode
            //---------------------------------------------------------------------
            private static char[] INVALID_PATH_CHARS;
            private static char[] INVALID_FILE_CHARS;
            private static object founderLock = new object();

		    static FilesAndDiagrams()
			{
				// The first six slots hold reserved characters and the rest hold control codes 0
				// to 31. Example: slot 6 holds char 0 and slot 37 holds char 31.
				char[] chars = @"/\*?:;".ToCharArray();
				INVALID_FILE_CHARS = new char[32+chars.Length];
				System.Array.Copy(chars, 0, INVALID_FILE_CHARS, 0, chars.Length);
				for(int i = chars.Length; i < INVALID_FILE_CHARS.Length; i++)
				{
					INVALID_FILE_CHARS[i] = Convert.ToChar(i-chars.Length);
				}

				// Path names may contain separators and ':', so only "*?;" plus the control codes
				// are rejected.
				chars = @"*?;".ToCharArray();
				INVALID_PATH_CHARS = new char[32+chars.Length];
				System.Array.Copy(chars, 0, INVALID_PATH_CHARS, 0, chars.Length);
				for(int i = chars.Length; i < INVALID_PATH_CHARS.Length; i++)
				{
					INVALID_PATH_CHARS[i] = Convert.ToChar(i-chars.Length);
				}
			}

			/// <summary>
			/// Operates deleted file set after deletion of <code>Storage</code>.
			/// Invokes deletion of child <code>Storages</code> and their diagrams.
			/// </summary>
			/// <param name="files">The <code>Storages</code> that were deleted.</param>
			/// <param name="after">Whether packages are unlinked too.</param>
			internal static void unlinkStorages(IList files, bool after)
			{
				// Null entries are skipped. Packages are kept unless after is true. Each storage
				// is unlinked from its parent, its file proxy processed and its loader
				// unregistered.
				foreach (IDSStorage storage in files)
				{
					if (storage == null)
					{
						continue;
					}

					if (storage is IDSPackage && !after)
					{
						continue;
					}

					string unloadFile = storage.GetDataFile();

					// Unregister in parent
					storage.Unlink();

					FileRegistry fileRegistry = FileRegistry.Instance;
					FileProxy fileProxy = fileRegistry.getFileProxy(unloadFile);
					fileRegistry.forgetProxy(fileProxy);

					// Push unloading loader to Core
					CacheManager.Instance.unregisterLoader(storage);
				}
			}

			/// <summary>
			/// Collects all diagram files in specified directory and its subdirectories.
			/// </summary>
			/// <param name="parentPUIN">The parent directory PUIN.</param>
			/// <param name="dir">The directory to search in.</param>
			/// <param name="files">Collection to put files to.</param>
			/// <returns>deleted file set</returns>
			internal static IList collectModelFiles(string parentPUIN, string dir, IList files)
			{
				// Files first, then subfolders recursively with child PUINs, then the folder
				// itself is registered as deleted. The non-project package is queued as deleted
				// last. The returned list holds one storage, possibly null, per file.
				ArrayList modelFiles = new ArrayList();

				// files
				string[] diagramFiles = Directory.GetFiles(dir);
				foreach (string diagramFile in diagramFiles)
				{
					modelFiles.Add(collectModelFile(diagramFile, files));
				}


				// directories
				string[] dirs = Directory.GetDirectories(dir);
				foreach (string childDir in dirs)
				{
					modelFiles.AddRange(
						collectModelFiles(
							UniqueNameUtil.buildChildPackagePUIN(parentPUIN, new DirectoryInfo(childDir).Name),
							childDir,
							files));
				}

				// directory
				FileRegistry fileRegistry = FileRegistry.Instance;
				FileChanges fileChanges = fileRegistry.getFileChanges();
				fileChanges.registerDeletedFile(fileRegistry.getDirectoryProxy(dir));

				// package element
				IDSPackage package = DSModelImpl.Instance.FindByUid(parentPUIN) as IDSPackage;
				if(package != null && !package.IsProject) {
					DSModelImpl.Instance.registerDeleted(package, true);
				}

				return modelFiles;
			}

			private static IDSStorage collectModelFile(string diagramFile, IList modelFiles)
			{
				FileProxy fileProxy = FileRegistry.Instance.getFileProxy(diagramFile);
				if (fileProxy == null)
				{
					fileProxy = FileRegistry.Instance.createFileProxy(diagramFile);
				}

				if (fileProxy != null)
				{
					//we need to load the contents of the deleted file,
					//preserving UID, SEQ_ID and contained stuff
					fileProxy.GetContent();
					modelFiles.Add(fileProxy);
				}

				IDSStorage storedModelFile = null;

				UnifiedDiagramDataLoader diagramLoader =
					CacheManager.Instance.getLoaderByPath(diagramFile);

				if (diagramLoader != null)
				{
					string uid = diagramLoader.getUid();
					storedModelFile =
						(FileStorage)DesignModelAccess.Model.FindByUid(uid);

					if (storedModelFile != null)
					{
                        // The storage is saved before it is marked deleted, so its current state
                        // is on disk.
                        DSModelImpl.Instance.SaveStorageFile(storedModelFile);
						DSModelImpl.Instance.registerDeleted(storedModelFile, true);
					}
				}

				return storedModelFile;
			}


			/// <summary>
			/// Registers removed directory in directory registry. All contained
			/// diagrams must be removed with them.
			/// </summary>
			/// <param name="dir">The deleted directory.</param>
			/// <param name="after">Deleted or going to be deleted.</param>
			internal static void registerCreatedDirectory(string dir, bool after)
			{
				// files
				string[] files = Directory.GetFiles(dir);
				foreach (string file in files)
				{
					registerCreatedDiagramFile(file, after);
				}

				// directories
				string[] dirs = Directory.GetDirectories(dir);
				foreach (string subdir in dirs)
				{
					registerCreatedDirectory(subdir, after);
				}

				FileRegistry fileRegistry = FileRegistry.Instance;
				FileProxy dirProxy = fileRegistry.getDirectoryProxy(dir);

				if (dirProxy == null)
				{
					dirProxy = fileRegistry.createDirectoryProxy(dir);
				}

				fileRegistry.getFileChanges().registerNewFile(dirProxy);

				bool isLibrary;
				string dirProjectName = null;
				string qualifiedName = PathConversion.packagePathToQualifiedName(dir, ref dirProjectName, out isLibrary);

				// An empty qualified name means the folder is the project or library root, which
				// gets a project PUIN. A root project package is never re-registered.
				string puin = qualifiedName == string.Empty
                    ? UniqueNameUtil.buildProjectPUIN(dirProjectName, isLibrary)
                    : UniqueNameUtil.buildPackagePUIN(dirProjectName, qualifiedName, isLibrary ? "lib" : "src");
				IDSPackage package = DSModelImpl.Instance.FindByUid(puin) as IDSPackage;
				if (package != null && !package.IsProject)
				{
					DSModelImpl.Instance.registerCreated(package);
				}
			}

			private static void registerCreatedDiagramFile(string diagramFile, bool after)
			{
				FileProxy fileProxy = FileRegistry.Instance.getFileProxy(diagramFile);
				if (fileProxy == null)
				{
					fileProxy = FileRegistry.Instance.createFileProxy(diagramFile);
				}

				if (fileProxy != null)
				{
					//we need to load the contens of the deleted file,
					//preserving UID, SEQ_ID and contained stuff
					fileProxy.GetContent();

					FileRegistry.Instance.getFileChanges().registerNewFile(fileProxy);
				}

				if (ModelSupportFiles.Instance.isModelDiagramFile(diagramFile))
				{
					UnifiedDiagramDataLoader loader =
						CacheManager.Instance.getLoaderByPath(diagramFile);

					if (loader == null)
					{
						loader = PersistenceFactory.getDiagramLoader(diagramFile);
						string data = loader.getUid();

						// A loader created here for a diagram without a uid ends processing.
						if (data == null)
						{
							return;
						}

						DSDiagram storedDiagram =
							DesignModelAccess.Model.FindByUid(data) as DSDiagram;

						if (storedDiagram != null)
						{
							string path = storedDiagram.FileNameCache;

							// The diagram is already bound to a different file name, so this file
							// is not its data file and is skipped.
							if (diagramFile != path)
							{
								// skip diag is not anymore diagram file name
								return;
							}
						}
					}

					string uid = loader.getUid();
					UinHelper.getUin(uid, ENTITY_TYPE_VIEW);

					DSModelImpl.Instance.LoadDiagram(diagramFile, after);

					IDSDiagram diagram =
						DesignModelAccess.Model.FindByUid(uid) as IDSDiagram;
					if (diagram != null)
					{
						((DSDiagram)diagram).FileNameCache = GetDiagramDataFile(diagram);
						DSModelImpl.Instance.registerCreated(diagram);
					}
				}
			}

            // --------------------------------------------------------------------
            /// <summary>
            /// Checks if the file with specified name can be created.
            /// </summary>
            /// <param name="fileName">The file name.</param>
            /// <returns>true if the file can be created, false otherwise.</returns>
            public static bool checkCanCreateNewFile(string fileName)
            {
                bool ret = true;

                // Serialized so that two callers cannot probe the same name at once.
                lock(founderLock)
                {
                    try
                    {
                        if(File.Exists(fileName))
                        {
                            ret = false;
                        }
                        else
                        {
                            // CreateNew fails if the file appears in the meantime. Creating and
                            // then deleting the probe file proves that the name and the location
                            // are writable.
                            FileStream stream =
                                File.Open(
                                fileName,
                                FileMode.CreateNew,
                                FileAccess.Write,
                                FileShare.Read );
                            stream.Close();
                            File.Delete(fileName);
                        }
                    }
                    catch(System.IO.DirectoryNotFoundException)
                    {
                        ret = true;
                    }
                    catch(Exception)
                    {
                        ret = false;
                    }
                }

                return ret;
            }

            // --------------------------------------------------------------------
            /// <summary>
            /// Validates the specified name to be a valid file name on the file system
            /// and not to contain reserved characters like '/', '\', '?', etc
            /// </summary>
            /// <param name="shortName">The name to validate.</param>
            /// <returns><c>true</c> if the name is valid, otherwise <c>false.</c></returns>
            public static bool validateFilename(string shortName)
            {
                bool ret = true;
                char[] chars = shortName.ToCharArray();
                if(shortName.IndexOfAny(INVALID_FILE_CHARS) != -1)
                {
                    ret = false;
                }

                for(int i = chars.Length - 1; i >= 0 && ret != false; --i)
                {
                    char c = chars[i];
                    // Any character in the Unicode OtherSymbol category also makes the name
                    // invalid. The loop stops at the first one.
                    ret &= !(char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherSymbol);
                }

                return ret;
            }

            /// <summary>
            /// Validates the specified name to be a valid path name on the file system
            /// and not to contain reserved characters like '*', '?', ';', etc
            /// </summary>
            /// <param name="pathName">The name to validate.</param>
            /// <returns><c>true</c> if the name is valid, otherwise <c>false.</c></returns>
            public static bool validatePathname(string pathName)
            {
                bool ret = true;
                char[] chars = pathName.ToCharArray();
                if(pathName.IndexOfAny(INVALID_PATH_CHARS) != -1)
                {
                    ret = false;
                }

                for(int i = chars.Length - 1; i >= 0 && ret != false; --i)
                {
                    char c = chars[i];
                    ret &= !(char.GetUnicodeCategory(c) == System.Globalization.UnicodeCategory.OtherSymbol);
                }

                return ret;
            }

			/// <summary>
			/// Renames diagram file. Two modes here - Project and Non-project.
			/// When moving files use the other method.
			/// </summary>
			/// <param name="diagram"></param>
			/// <param name="oldPath"></param>
			/// <param name="newName"></param>
			public static void RenameDiagramFileInProject(IDSDiagram diagram, string oldPath, string newName)
			{
				ProjType.IIdeProject project = GetProjectForStorage(diagram);

				string diagramConfigFile =
					TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(oldPath);

				// Listener notifications are paused while files are renamed, so the model does not
				// react to its own changes. The finally block always restores them.
				DSModelImpl.Instance.disableNotificationListener();
				try
				{
					// Files in the project are renamed through the project; files only on disk are
					// moved directly. The config file is renamed in both cases.
					if (project != null && project.Contains(oldPath))
					{
						project.RenameFile(oldPath, newName);
					}
					else if (File.Exists(oldPath))
					{
						File.Move(oldPath, System.IO.Path.Combine(System.IO.Path.GetDirectoryName(oldPath), newName));
					}

					string renamedDiagramFile = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(oldPath), newName);

					string renamedDiagramConfigFile =
						TogetherConfigManagerAccess.Instance.GetConfigFileForDiagramFile(renamedDiagramFile);
					TogetherConfigManagerAccess.Instance.RenameConfig(diagramConfigFile, renamedDiagramConfigFile);

					// remove old config
					try
					{
						// The old config may not belong to the project, and a failure here is
						// ignored.
						project.DeleteFile(diagramConfigFile);
					}
					catch (Exception)
					{
					}
				}
				finally
				{
					DSModelImpl.Instance.enableNotificationListener();
				}
			}

			/// <summary>
			/// Gets the <code>IIdeProject</code> for the specified storage.
			/// </summary>
			/// <param name="storage">The storage to look for the project, <code>null</code> is handled.</param>
			/// <returns>The corresponding <code>IdeProject</code>.</returns>
			public static ProjType.IIdeProject GetProjectForStorage(IDSStorage storage)
			{
				ProjType.IIdeProject project = null;
				if (storage != null)
				{
					IDSPackage package = (storage is IDSPackage) ? (IDSPackage)storage : (IDSPackage)storage.Parent;
					project = (ProjType.IIdeProject)IdeCoreAccess.ProjectManager.IdeGroup.GetProject(package.Project);
				}

				return project;
			}

            public static string GetProjectNameForElement(IDSElement element)
            {
                if (element is IDSPackage)
                {
                    return ((IDSPackage) element).Project;
                }
                if (element is IDSDiagram)
                {
                    return ((IDSPackage) element.Parent).Project;
                }

                if (element is IDSDiagramElement)
                {
                    return GetProjectNameForElement(((IDSDiagramElement)element).Storage);
                }
                return null;
            }

			/// <summary>
			/// Determines whether the project contains the package model file of the directory
			/// </summary>
			/// <param name="project">Project containing the directory</param>
			/// <param name="directory">Directory to inspect</param>
			public static bool ContainsFolder(ProjType.IIdeProject project, string directory)
			{
				string folder = System.IO.Path.Combine(directory, MODEL_FILENAME);
				return project.Contains(folder);
			}


			/// <summary>
			/// Includes the diagram file in its project <c>IdeProject</c>.
			/// </summary>
			/// <param name="storage"></param>
			/// <param name="checkIfIncluded"></param>
			public static void IncludeDiagramFileInProject(IDSStorage storage, bool checkIfIncluded)
			{
				if(storage == null)
				{
					return;
				}

				string diagramFile = storage.GetDataFile();
				try {
					ProjType.IIdeProject project = GetProjectForStorage(storage);
					if(project != null)
					{
						// With checkIfIncluded false, the file is included even when the project
						// already holds it. A missing file is skipped.
						if(!checkIfIncluded || (!project.Contains(diagramFile)))
						{
							if(File.Exists(diagramFile)) 
							{								
								try
								{
									// The file is marked for the listener around the include and
									// always unmarked in finally.
									NotificationListener.Instance.addProtected(diagramFile);
									project.IncludeFile(diagramFile);
								}
								finally
								{
									NotificationListener.Instance.removeProtected(diagramFile);
								}									
							}
						}
					}
				} 
				catch (System.IO.IOException) 
				{
					// happens if a file we're trying to include is excluded from the project
					// but doesn't exist on disk.
				}
				catch (Exception e)
				{
                    GlobalLog.Instance.Trace(
                        5,
                        "Info",
                        "DSModel",
                        "DSUtils.IncludeDiagramFileInProject",
                        "User canceled out of check out dialog",
                        e.Message
                        );
				}
			}

			public static void IncludeConfigFileInProject(IDSDiagram parent, string configFileName)
			{
				string projectName = DSUtils.FilesAndDiagrams.GetProjectNameForElement(parent);
				// Config files are added to the project only when the
				// General.IncludeDiagramConfigs setting is true; it defaults to false.
				if ( DSUtils.readBoolean(
						projectName, 
						"General.IncludeDiagramConfigs", 
						false)
				)
				{
					ProjType.IIdeProject project = GetProjectForStorage(parent);
                    if (project != null && !project.Contains(configFileName) && System.IO.File.Exists(configFileName))
					{
						try
						{
							// The config is included beneath the diagram data file.
							project.IncludeFile(GetDiagramDataFile(parent), configFileName);
						}
						catch (System.IO.IOException)
						{
							// happens if a file we're trying to include is excluded from the project
							// but doesn't exist on disk.
						}
						catch (Exception e)
						{
                            GlobalLog.Instance.Trace(5,
                                                    "Info",
                                                    "DSModel",
                                                    "DSUtils.IncludeConfigFileInProject",
                                                    "User canceled out of check out dialog",
                                                    e.Message
                                );
                        }
					}
				}
			}

			/// <summary>
			/// Excludes the diagram file from its project <c>IdeProject</c>.
			/// </summary>
			/// <param name="diagram"></param>
			/// <summary>
			/// Collects the uins of the diagrams in the package with this uid and in its sub
			/// packages; the sub packages themselves go to packages. oldPath is where the package's
			/// files were before the move.
			/// </summary>
			public static IList getFilesToMove(string packageUid, string oldPath, IList packages)
			{
				ArrayList diagramUins = new ArrayList();
				IDSPackage package = DesignModelAccess.Model.FindByUid(packageUid) as IDSPackage;
				if (package != null)
				{
					collectFilesToMove(package, diagramUins, packages);
				}
				return diagramUins;
			}

			private static void collectFilesToMove(IDSElement package, IList diagramUins, IList packages)
			{
				foreach (IDSElement child in package.GetChildElements())
				{
					if (child is IDSDiagram)
					{
						diagramUins.Add(child.Uid);
					}
					else if (child is IDSPackage)
					{
						packages.Add(child);
						collectFilesToMove(child, diagramUins, packages);
					}
				}
			}

			/// <summary>
			/// Includes the data files of these diagrams (uids) in their projects, or excludes them.
			/// </summary>
			public static void renderFileInclusion(ICollection diagramUids, bool include)
			{
				foreach (string uid in diagramUids)
				{
					IDSDiagram diagram = DesignModelAccess.Model.FindByUid(uid) as IDSDiagram;
					if (diagram == null)
					{
						continue;
					}
					if (include)
					{
						IncludeDiagramFileInProject(diagram, true);
					}
					else
					{
						ExcludeDiagramFileFromProject(diagram);
					}
				}
			}

			/// <summary>
			/// Includes or excludes the data files of the loaded diagrams under this folder.
			/// </summary>
			public static void renderFileInclusion(string folder, bool include)
			{
				ArrayList uids = new ArrayList();
				foreach (IDSDiagram diagram in DesignModelAccess.Model.GetAllDiagrams())
				{
					string dataFile = diagram.GetDataFile();
					if (dataFile != null && dataFile.StartsWith(folder, StringComparison.OrdinalIgnoreCase))
					{
						uids.Add(diagram.Uid);
					}
				}
				renderFileInclusion(uids, include);
			}

			public static void ExcludeDiagramFileFromProject(IDSDiagram diagram)
			{
				if(diagram == null) {
					return;
				}

				IDSPackage package = (IDSPackage)diagram.Parent;
				ExcludeDiagramFileFromProject(package.Project, GetDiagramDataFile(diagram) );
			}

			public static void ExcludeFolderFromProject(ProjType.IIdeProject ideProject, string folder)
			{
				try
				{
					DesignModelAccess.Model.disableNotificationListener();
					ideProject.ExcludeFolder(folder);
				}
				finally
				{
					DesignModelAccess.Model.enableNotificationListener();
				}
			}

			/// <summary> A namespace's folder moved on disk and in its project, the storage's listener
			/// off meanwhile, as for the other folder changes (070's FolderSupport.MoveFolder). </summary>
			public static void MoveFolder(string newPath, string oldPath, ProjType.IIdeProject ideProject, Elrevia.SCI.SciNamespace ns)
			{
				try
				{
					DesignModelAccess.Model.disableNotificationListener();
					Directory.Move(oldPath, newPath);
					ideProject.ExcludeFolder(oldPath);
					ideProject.IncludeFolder(newPath);
				}
				finally
				{
					DesignModelAccess.Model.enableNotificationListener();
				}
			}

			public static void DeleteFolderFromProject(ProjType.IIdeProject ideProject, string folder)
			{
				try
				{
					DesignModelAccess.Model.disableNotificationListener();
					ideProject.DeleteFolder(folder);
				}
				finally
				{
					DesignModelAccess.Model.enableNotificationListener();
				}
			}

			private static void ExcludeDiagramFileFromProject(string projectName, string diagramFile)
			{
				ProjType.IIdeProject project = IdeCoreAccess.ProjectManager.IdeGroup.GetProject(projectName) as ProjType.IIdeProject;
				if(project != null)
				{
					try
					{
						// Prevent forcing packages reload
						NotificationListener.Instance.addProtected(diagramFile);
						DesignModelAccess.Model.disableNotificationListener();
						project.ExcludeFile(diagramFile);
					}
					finally
					{
						DesignModelAccess.Model.enableNotificationListener();
						NotificationListener.Instance.removeProtected(diagramFile);
					}
				}
			}

			public static string GetDiagramDataFile(string diagramUid)
			{
				string file = null;
				IDSDiagram dsDiagram = DesignModelAccess.Model.FindByUid(diagramUid) as IDSDiagram;
				if (dsDiagram != null)
				{
					file = GetDiagramDataFile(dsDiagram);
				}
				return file;
			}

			public static string GetDiagramDataFile(int nId)
			{
				string file = null;
				IDSDiagram dsDiagram = DesignModelAccess.Model.FindById(nId) as IDSDiagram;
				if (dsDiagram != null)
				{
					file = GetDiagramDataFile(dsDiagram);
				}
				return file;
			}

			public static string GetDiagramDataFile(IDSDiagram diagram)
			{
				return createFileName((FileStorage)diagram, GetDiagramFileExtension(diagram));
			}

			public static string GetDiagramDataFile(IDSPackage package)
			{
				return createFileName((FileStorage)package, GetDiagramFileExtension(package));
			}

			public static string GetDiagramFileExtension(IDSDiagram diagram)
			{
				string metaclass = diagram.getProperty("$metaclass");
			    return GetDiagramFileExtension(metaclass);
			}
            
			public static string GetDiagramFileExtension(IDSPackage package)
			{
                string metaclass = "Package";
				return GetDiagramFileExtension(metaclass);
			}
            
            public static string GetDiagramFileExtension(string diagramMetaclass)
            {
                string extension = ModelSupportFiles.Instance.getDiagramFileExtension(diagramMetaclass);
                return extension;
            }

			private static string createFileName(FileStorage fileStorage, string extension)
			{
				string file = null;
				if (fileStorage != null)
				{
					// A package's file lives in its own folder; any other storage's file lives in
					// its parent package's folder.
					IDSPackage parent = (fileStorage is IDSPackage) ? (IDSPackage)fileStorage : (IDSPackage)fileStorage.Parent;
					file = DSUtils.CombinePaths(parent.Path, fileStorage.FileName + extension);
				}
				return file;
			}
		}

		public sealed class PathConversion
		{
			///////////////////////////////////////////////////////////////////////////////////////
			// private helper methods

			/// <summary>
			/// Converts a path below the project's model folder to a dotted qualified name.
			/// </summary>
			/// <param name="path">The path.</param>
			/// <param name="project">The project or library name, may be <code>null</code>.</param>
			/// <param name="isLibrary">Whether the project is a library.</param>
			/// <returns>The qualified name created from the <code>path</code>, or <code>null</code>.</returns>
			internal static string pathToQualifiedName(string path, string project, bool isLibrary)
			{
				string projectPath = "";
				if (project != null)
				{
					projectPath = isLibrary
						? DSUtils.CombinePaths(IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath(), project)
						: ((project != null) ? IdeCoreAccess.ProjectManager.GetSupportFolderPath(project) : "");
				}

				// With a null project, projectPath is "", every path matches, and the whole path
				// is converted.
				if (!path.StartsWith(projectPath))
				{
					return null;
				}

				// Trailing separators are removed first so that the dotted name has no empty last
				// segment. A leading separator still yields an empty first segment, which the
				// builder-length check leaves without a dot. Example: "\a\b" becomes "a.b".
				string modelPath = path.Substring(projectPath.Length).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
				string[] elements = modelPath.Split(Path.DirectorySeparatorChar);

				StringBuilder builder = new StringBuilder();
				for (int i = 0; i < elements.Length; ++i)
				{
					builder.Append(elements[i]);
					if (i < elements.Length - 1)
					{
						if (builder.Length > 0)
						{
							builder.Append('.');
						}
					}
				}
				return builder.ToString();
			}


			public static string packagePathToQualifiedName(string path, ref string projectName, out bool isLibrary)
			{
				string qualifiedName = null;
				isLibrary = false;

				// First check the library folder
				string libFolder = IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath();
				// Library paths are tried first. There the library name is the first segment below
				// the library folder, and it overrides any projectName passed in.
				if (libFolder != null && path.StartsWith(libFolder))
				{
					// It's in the lib folder
					isLibrary = true;

					// Now trim off "libfolder/"
					string strippedPath = path.Substring(libFolder.Length);
					char[] trimChars = { Path.DirectorySeparatorChar };
					string[] paths = strippedPath.Trim(trimChars).Split(Path.DirectorySeparatorChar);

					// Okay, the first portion is the library name
					projectName = paths[0];
					qualifiedName = pathToQualifiedName(path, projectName, isLibrary);
				}
				else if (projectName == null)
				{
					// With no project given, the first supported project whose support folder
					// prefixes the path wins, and projectName is set to it.
					IEnumerator projects = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
					while (projects.MoveNext())
					{
						ProjType.IIdeProject project = projects.Current as ProjType.IIdeProject;
						qualifiedName = pathToQualifiedName(path, project.Name, isLibrary);
						if (qualifiedName != null)
						{
							projectName = project.Name;
							break;
						}
					}
				}
				else
				{
					qualifiedName = pathToQualifiedName(path, projectName, isLibrary);
				}

				return qualifiedName;
			}


			public static IDSPackage getPackageByDataFile(string filePath)
			{
				string folderPath = System.IO.Path.GetDirectoryName(filePath);
				return getPackageByPath(folderPath);
			}


			public static IDSPackage getPackageByPath(string path)
			{
				IDSPackage package = null;
				string subsystem;

				// Determine if this path is in the lib or src folder
				string libFolder = IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath();
				// The subsystem tag is chosen here, independently of the isLibrary result below,
				// but it is used only for non-root packages. An empty qualified name means the
				// project or library root.
				if (path.StartsWith(libFolder))
				{
					subsystem = "lib";
				}
				else
				{
					subsystem = "src";
				}

				string rootname = null; bool lib;
				string qname = packagePathToQualifiedName(path, ref rootname, out lib);

				if (qname != null && rootname != null)
				{
					string uid = qname.Length > 0
						? UniqueNameUtil.buildPackagePUIN(rootname, qname, subsystem)
						: UniqueNameUtil.buildProjectPUIN(rootname, lib);
					package = DesignModelAccess.Model.FindByUid(uid) as IDSPackage;
				}

				return package;
			}


			public static string diagramPathToNamespace(IDSDiagram diagram, ref string projectName)
			{
				string diagramFolderPath = (diagram as DSDiagram).FileNameCache;


				string projectPath = null;
				IEnumerator projects = IdeCoreAccess.ProjectManager.SupportedGroup.ProjectEnumerator;
				while (projects.MoveNext())
				{
					ProjType.IIdeProject project = projects.Current as ProjType.IIdeProject;
					// Plain prefix matching on the folder, so one project folder that is a prefix
					// of another's can claim the diagram. When nothing matches, projectPath stays
					// null and the result is null.
					if (diagramFolderPath.StartsWith(project.Folder))
					{
						projectName = project.Name;
						projectPath = IdeCoreAccess.ProjectManager.GetSupportFolderPath(projectName);
						break;
					}
				}

				return diagramPathToNamespace(diagramFolderPath, projectPath);
			}


			public static string diagramPathToNamespace(string diagramFileName, string projectPath)
			{
				if (projectPath == null || !diagramFileName.StartsWith(projectPath))
				{
					return null;
				}

				string filename = diagramFileName.Substring(projectPath.Length);

				// The file name is dropped so that only the folder part is turned into a
				// namespace.
				string path = Path.GetDirectoryName(filename.Trim(PATH_SEPARATORS));

				string diagramPath = pathToQualifiedName(path, null, false);
				return diagramPath;
			}


			public static string diagramPathToLibraryNamespace(string diagramFileName, string projectPath)
			{
				string relPath = null;

				try
				{
					// Skips the separator after projectPath. A path shorter than that, or a null
					// argument, makes Substring or Length throw, and this returns null.
					relPath = diagramFileName.Substring(projectPath.Length + 1);
				}
				catch (Exception)
				{
					return null;
				}


				string diagramPath = pathToQualifiedName(relPath, null, false);
				int stripPoint = diagramPath.LastIndexOf('.');
				// Searches backward from just before the last dot to find the second-last dot, so
				// the last two name segments are dropped. With a single dot, stripPoint - 1 is one
				// less than the count, which goes past the string start and throws
				// ArgumentOutOfRangeException; with no dot, -1 - 1 throws as well.
				stripPoint = diagramPath.LastIndexOf('.', stripPoint - 1, stripPoint);
				if (stripPoint == -1)
				{
					stripPoint = 0;
				}
				string namespacePath = diagramPath.Substring(0, stripPoint);
				return namespacePath;
			}



			public static string relativeSolutionPathToAbsoluteModelPath(string projectPath)
			{
				if (projectPath == null)
				{
					return null;
				}


				string path = null;
				// The first segment names the project. The rest, which keeps its leading
				// separator, is appended below the project's support folder; CombinePaths strips
				// that separator.
				int splitter = projectPath.IndexOf(Path.DirectorySeparatorChar);
				string projectName = (splitter != -1) ? projectPath.Substring(0, splitter) : projectPath;

				ProjType.IIdeProject projectX = IdeCoreAccess.ProjectManager.IdeGroup.GetProject(projectName);

				if (projectX != null)
				{
					path = IdeCoreAccess.ProjectManager.GetSupportFolderPath(projectName);
				}

				if (splitter != -1 && path != null)
				{
					path = DSUtils.CombinePaths(path, projectPath.Substring(splitter));
				}

				return path;
			}


			public static string diagramPathToLibraryName(string fullDiagramPath)
			{
				string libraryPath = IdeCoreAccess.ProjectManager.GetLibrariesModelSupportFolderPath();

				if (libraryPath == null || !fullDiagramPath.StartsWith(libraryPath))
				{
					return null;
				}

				// Trims separators and spaces from both ends before the first segment is split
				// off.
				string trimmed = fullDiagramPath.Substring(libraryPath.Length).Trim(PATH_SEPARATORS);
				// The library name is the first segment after the library folder. With no
				// separator left, IndexOf returns -1 and Substring throws.
				string library = trimmed.Substring(0, trimmed.IndexOf(System.IO.Path.DirectorySeparatorChar));
				return library;
			}
		}


		/// <summary>
		/// Helper class for moving elements, diagrams or packages
		/// </summary>
		public sealed class Move
		{
			/// <summary>
			/// The moved packages compute their paths again.
			/// </summary>
			public static void updateFilesLocalization(IList packages)
			{
				foreach (IDSElement package in packages)
				{
					if (package is DSPackage)
					{
						((DSPackage)package).updateRelativePaths();
					}
				}
			}

			public static bool MoveElement(IDSElement element,
				IDSElement parent,
				string referencedUin)
			{
				return MoveElement(element, parent, referencedUin, null, true);
			}


			public static bool MoveElement(IDSElement element,
				IDSElement parent,
				string referencedUin,
				IDSElement dsAnchor,
				bool anchorBefore)
			{

				bool ret = true;

				// Two packages are handed to MovePackage. Note that the parent comes first there.
				if (element is DSPackage && parent is DSPackage)
				{
					return MovePackage((DSPackage)parent, (DSPackage)element);
				}

				DSBaseElement newParent = parent as DSBaseElement;
				DSBaseElement oldParent = element.Parent as DSBaseElement;

                // An element without a parent, e.g. a top-level element, is removed from its
                // storage instead.
                if (oldParent == null)
                    oldParent = getStorage(element) as DSBaseElement;
                
				//Original parent may be the diagram, that was moved
				//if this happens, artificially replace the storage

				IDSStorage storage = DSUtils.getStorage(newParent);

				if(element.IsReference)
				{

					foreach(string uid in DesignModelAccess.Model.FindReferencesByOrigin(element.OriginUid))
					{
						IDSDiagramElement reference = (IDSDiagramElement)DesignModelAccess.Model.FindByUid(uid);

						if(reference != null)
						{
							//check to prevent multiple references in single parent

							if(reference.Parent == oldParent ||	reference.Storage == oldParent)
							{
								string newUid = UinHelper.getUid(referencedUin);

								if(reference.OriginUid != newUid)
								{
									CacheManager.Instance.remove(reference.OriginUid, reference.Uid);
									reference.OriginUid = newUid;
								}
							}
						}
					}
				}

				// Removal comes before adding, so the element never has two parents. The casts
				// assume DSBaseElement on both sides; a null newParent throws.
				oldParent.RemoveChild((DSBaseElement)element);
				newParent.AddChild((DSBaseElement)element, dsAnchor, anchorBefore);
				((DSBaseElement)element).setParent(newParent);

				if(element is DSDiagramElement)
				{
					((FileStorage)storage).AttachElementHandlers((DSDiagramElement)element,
						parent is IDSDiagramElement ? (IDSDiagramElement)parent : null);

					((DSDiagramElement)element).Storage = getStorage(parent);

					//maintain integrity of links
					System.Collections.Hashtable elementsToFix = new System.Collections.Hashtable();
					// The handlers of every descendant are reattached under its recorded parent,
					// so links stay connected in the new storage.
					DSUtils.CollectDescendants(element, elementsToFix);

					foreach(DictionaryEntry entry in elementsToFix)
					{
						((FileStorage)storage).AttachElementHandlers(entry.Key as DSDiagramElement,
							entry.Value as IDSDiagramElement);
					}
				}


				// communicate the changes
				DSModelImpl.Instance.registerChanged(oldParent, false);
				DSModelImpl.Instance.registerChanged(parent, false);				
			
				return ret;
			}


			public static void MoveDiagram(IDSDiagram diagram, Entity parent)
			{
				string oldPathName = null;
				try
				{
					string newParentMetaclass = parent.getUniqueName().getMetaclass();
					// Only a package or project can receive a diagram; other targets return
					// silently.
					if(newParentMetaclass != "Package"
						&& newParentMetaclass != "Project")
					{
						return;
					}

					int newParentID = parent.getUniqueName().getID();
					DSPackage newPackage = (DSPackage)DesignModelAccess.Model.FindById(newParentID);

					string diagramUid = UinHelper.getUin(diagram);

					FileProxy oldFileProxy = DSModelImpl.Instance.GetFileProxy(diagram);					
					// The content is read before the old proxy is deleted; it is written to the
					// new file below.
					string diagramContents = oldFileProxy.GetContent();

					oldPathName = oldFileProxy.FilePath;
					NotificationListener.Instance.addProtected(oldPathName);
					FilesAndDiagrams.ExcludeDiagramFileFromProject(diagram); 
					NotificationListener.Instance.removeProtected(oldPathName);

					oldFileProxy.DeleteInternal();
					DSModelImpl.Instance.registerDeleted(diagram, false);

					((DSPackage)diagram.Parent).RemoveChild((DSDiagram)diagram);
					newPackage.AddChild((DSDiagram)diagram, null, false);

					((DSDiagram)diagram).setParent(newPackage);

					string diagramFileName = DSUtils.FilesAndDiagrams.GetDiagramDataFile(diagram);

					// Only evaluated for its side effect: it throws when the new storage has no
					// project.
					_ = DSUtils.FilesAndDiagrams.GetProjectForStorage(diagram).Name;

					//Add a file with the same contents to the new project

					// same to create a clean file because all we need is to let know OpenAPI
					//  that the given file has changed
					FileRegistry fileRegistry = FileRegistry.Instance;
					FileProxy fileProxy = fileRegistry.createFileProxy(diagramFileName);
					fileProxy.setChanged(false); // surrogate clean
					fileProxy.SetContent(diagramContents);
					fileProxy.save();


					fileProxy.setChanged(true);

					((DSDiagram)diagram).FileNameCache = null;

					oldPathName = fileProxy.FilePath;
					NotificationListener.Instance.addProtected(oldPathName);
					DSUtils.FilesAndDiagrams.IncludeDiagramFileInProject(diagram, false);					
					NotificationListener.Instance.removeProtected(oldPathName);

					// ReBind DSDiagram to the FileProxy
					CacheManager.Instance.rehash(diagram.Id);
					CacheManager.Instance.unregisterLoader((DSDiagram)diagram);

					UnifiedDiagramDataLoader loader = new UnifiedDiagramDataLoader(diagramFileName);
					CacheManager.Instance.registerLoader(diagramUid, loader);

					DSModelImpl.Instance.registerCreated(diagram);
				}
				finally
				{
					// Always unmarks the last marked path, even when an exception occurred before
					// it was marked again. oldPathName may be null here.
					NotificationListener.Instance.removeProtected(oldPathName);
				}
			}


			public static bool CanMovePackage(IDSPackage package, IDSPackage container)
			{
				bool canExecute = true;

				// Fails when a folder of that name already exists in the target, or when the check
				// itself fails.
				string logicalDirectoryPath = Path.Combine(container.Path, 
					((DSPackage)package).getName());
							
				try
				{
					if (Directory.Exists(logicalDirectoryPath))
					{
						canExecute = false;
					}
				}
				catch (Exception)
				{
					canExecute = false;
				}
				return canExecute;
			}


			// move functions -------------------------------------------------

			public static bool MovePackage(IDSPackage parentPackage, 
				IDSPackage childPackage)
			{
				bool ret = true;
                
				ProjType.IIdeProject ideProject =
					ProjType.ProjectManagerAccess.Instance.IdeGroup.GetProject(((DSPackage)parentPackage).Project);
                
				IDSPackage oldParent = (IDSPackage)childPackage.Parent;

				string oldPackagePath = childPackage.Path;
				string oldPackageUIN = childPackage.GetDataFile();

				string newPackagePath = Path.Combine(parentPackage.Path, 
					((DSPackage)childPackage).getName());
			
				// check whether this already exist
				try 
				{
					// An existing target folder aborts the move before any change is made.
					if (Directory.Exists(newPackagePath))
						ret = false;
                        
				}
				catch(Exception)
				{
					ret = false;
				}

				ArrayList oldFileProxyList = new ArrayList();
				IList modelFilesList = null;

				if(ret)
				{
					// collect models files under this folder + all sub folders & child diagrams
					modelFilesList = FilesAndDiagrams.collectModelFiles(childPackage.Uid, oldPackagePath, oldFileProxyList);



				
					try 
					{
						DesignModelAccess.Model.disableNotificationListener();
					

						// exclude the package folder (package + its children) from its parent project
						// used NotificationListener that avoids the maintain changes procedure for Storages
						// that are planned to be deleted
						ideProject.ExcludeFolder(oldPackagePath);
					
							
						// we need to remove child package from the model and include it's 
						// storage in delete queue - informing about moving
						FilesAndDiagrams.unlinkStorages(modelFilesList, false);
                    
						// actually move the folder

						Directory.Move(oldPackagePath, newPackagePath);

					    // and include the new folder in the ideProject
						ideProject.IncludeFolder(newPackagePath);

						CacheManager.Instance.unregisterLoaders(parentPackage.Path);

						((DSPackage) childPackage).setParent((DSPackage) parentPackage);
						((DSPackage)childPackage).updateRelativePaths();

						CacheManager.Instance.rehash(childPackage.Id);


					}
						
					catch (IOException ioe)
					{
                        GlobalLog.Instance.TraceException("DSModel", "DSUtils.MovePackage", ioe);

						// in this case some files might be changed (locked by others)
						// so, some thing got to be wrong, so will put back the folder
						// into the model again
						ideProject.IncludeFolder(oldPackagePath);
						CacheManager.Instance.unregisterLoaders(oldPackagePath);

                        // added to remove the manually added files from the cache
					    FilesAndDiagrams.registerCreatedDirectory(oldPackagePath, true);
                    
						ret = false;
					}
					catch(Exception e)
					{
						GlobalLog.Instance.TraceException("DSModel", "DSUtils.MovePackage", e);
						ret = false;
					}
					finally
					{
						// we have to enable notification listener again
						// since at the beginning we set it disabled
						DSModelImpl.Instance.enableNotificationListener();
					}
				}

			
				if(ret)
				{
					if (oldParent != null)
					{
						// remove the package from the children of the old parent and include it 
                        // the child package to the new parent
                        ((DSPackage) oldParent).RemoveChild((DSBaseElement)childPackage);
						((DSPackage) parentPackage).AddChild((DSBaseElement)childPackage, null, false);
					}

					((DSPackage) parentPackage).updateRelativePaths();

					//ok, the model files/direcotry has finally been moved
					// take it from the deleting transaction
					registerDeletedFiles(oldFileProxyList);

					FilesAndDiagrams.registerCreatedDirectory(newPackagePath, false);

					// this also updates documentation of the child packages
					DSModelImpl.Instance.registerChanged(childPackage, false); 
					DSModelImpl.Instance.registerChanged(parentPackage, false);

					FileRegistry fileRegistry = FileRegistry.Instance;
					// The package data file's path change is recorded as a delete of the old path
					// and a create at the new one.
					fileRegistry.getFileChanges().registerDeletedFile(fileRegistry.getFileProxy(oldPackageUIN));
					fileRegistry.getFileChanges().registerNewFile(fileRegistry.getFileProxy(childPackage.GetDataFile()));
				}

				return ret;
			}


			internal static void registerDeletedFiles(IList deletedFiles)
			{
				FileChanges fileChanges = FileRegistry.Instance.getFileChanges();
				foreach (FileProxy fileProxy in deletedFiles)
				{
					fileChanges.registerDeletedFile(fileProxy);
				}
			}
		
		}
		public sealed class UinHelper
		{
			private const string UIN_PREFIX = "design:";
			private const string UIN_SEPARATOR_STR = ":";
			private const string REF_PREFIX = "ref:";
			private const char SEQ_UID_SEPARATOR = '_';

			private static char[] anddigits = "01234567890abcdefghijklmnopqrstuvwxyz".ToCharArray();
		
			/// <summary>
			/// Seeded from the low 32 bits of the tick count. A Random shared across threads is not
			/// synchronized.
			/// </summary>
			private static Random random = new Random((int)DateTime.Now.Ticks);
			private static Hashtable shortTypeHash = new Hashtable();
			static UinHelper()
			{
				// Each prefix is the literal with its trailing ':' dropped, i.e. the bare type
				// names "node" and "link".
				string nodePrefix = "node:".Substring(0,"node:".Length-1);
				string linkPrefix = "link:".Substring(0,"link:".Length-1);
				shortTypeHash.Add(nodePrefix, nodePrefix);
				shortTypeHash.Add(linkPrefix, linkPrefix);
			}



			public static string getUin(string uid)
			{	
				// For Source Code, package, project and reference UINs, just return the given UID
				if(UniqueNameUtil.isSourceCodePUIN(uid) ||
					UniqueNameUtil.isUmlPackagePUIN(uid) ||
					uid.StartsWith("project") ||
					uid.StartsWith("source:") ||
					uid.StartsWith(REF_PREFIX))
				{
					return uid;
				}
			
			    return getUin(uid, getEntityTypeString(uid));
			}

			public static string getUin(IDSElement element)
			{
				// References and packages keep their own Uid as their UIN. Only diagrams, nodes
				// and links get the design prefix.
				if (element.IsReference)
				{
					return element.Uid;
				}
				if (element is IDSDiagram)
				{
					return getUin(element.Uid, ENTITY_TYPE_VIEW);
				}
                if (element is IDSPackage)
                {
                    return element.Uid;
                }

			    if (!element.IsLink)
				{
					return getUin(element.Uid, ENTITY_TYPE_NODE);
				}
				return getUin(element.Uid, ENTITY_TYPE_LINK);
			}

			public static string getUin(string uid, string entityType)
			{
				// For Source Code UIDs, just return the given UID
				if(UniqueNameUtil.isSourceCodePUIN(uid))
				{
					return uid;
				}
			
				// A property reference is not wrapped in the design prefix. Its origin is returned
				// instead.
				if(entityType == ENTITY_TYPE_PROPERTYREF)
				    return UniqueNameUtil.getPropertyReferenceOrigin(uid);
				
				// Builds "design:" + type + ":::" + uid. For example, a node with uid "abc" gives
				// "design:node:::abc", which getUid splits back apart.
				StringBuilder builder = new StringBuilder(UIN_PREFIX);
				builder.Append(entityType);
				builder.Append(UIN_SEPARATOR_STR + UIN_SEPARATOR_STR + UIN_SEPARATOR_STR);
				builder.Append(uid);

				return builder.ToString();
			}

			public static string getUid(string givenUin)
			{
				string et;
				return getUid(givenUin, out et);
			}

			public static string getUid(string givenUin, out string entityType)
			{
				entityType = null;

				string givenUidStr = null;
				if(givenUin == null)
				{
					return null;
				}

				bool isReference = false;

				// UINs with the reference prefix are rejected outright, so isReference stays false
				// and the uid is returned without a prefix.
				if(givenUin.StartsWith(REF_PREFIX))
				{
					throw new ArgumentException("Given UIN starts with " + REF_PREFIX);
				}

				givenUidStr = givenUin;

				if (givenUidStr.StartsWith(UIN_PREFIX))
				{
					// A design UIN is split on every ':'. The "design:" prefix, followed by the
					// type and three separators, puts the entity type at index 1 and the uid at
					// index 4. Example: "design:node:::abc" splits into
					// {"design","node","","","abc"}.
					string[] uinElements = givenUidStr.Split(UIN_SEPARATOR);
					// When there are fewer than five parts, only a trace is written. The indexing
					// below then throws IndexOutOfRangeException.
					if (uinElements.Length < 5)
					{
						GlobalLog.Instance.Trace(90,
							"Logic error", "DSUtils", "DSUtils.getUid()",
							"Broken UIN in model",
							"[DSUtils.getUid(String)] Broken UIN: {0}; Violent exception ensues.",
							givenUin);
					}
					// The entity type is interned, so callers can compare it against the
					// ENTITY_TYPE_* constants by reference.
					entityType = string.Intern(uinElements[1]);
					string uid = uinElements[4];
					return isReference ? REF_PREFIX + uid : uid;
				
				}
				// Property reference UID
				else if(UniqueNameUtil.isPropertyReferencePUIN(givenUidStr))
				{
					entityType = ENTITY_TYPE_PROPERTYREF;
					String externalizedUid = UniqueNameUtil.stripPropertyReferencePUIN(givenUin);
					return externalizedUid;
				}
				else
				{
					return givenUin;
				}
			}

			public static string getElementUidByReference(IDSElement reference)
			{
				string originUid = reference.OriginUid;
				return originUid;
			}

			public static string getExternalizedReferencedUin(IDSElement reference) 
			{
				string referencedUin = getReferencedUin(reference);

				// Diagrams, packages and projects are used as they are. Other elements get their
				// chain of parent uids appended, separated by ':', up to the enclosing storage.
				if (reference is IDSDiagram || 
				    UniqueNameUtil.isUmlPackagePUIN(referencedUin) ||
				    UniqueNameUtil.isProjectPUIN(referencedUin)) {
					return referencedUin;
				}

				StringBuilder result = new StringBuilder(referencedUin);

				// case of well resolved reference
			    if (
					(reference.IsReference &&
					DesignModelAccess.Model.FindByUid(reference.OriginUid) != null		
						) ||
					!reference.IsReference	// references to the elements in the same diagram
				)
				{
					for(IDSElement parent = reference.Parent;
						parent != null && !(parent is IDSStorage);
						parent = parent.Parent) {
					
						string parentUid;
						if(parent.IsReference)
						{
							// case of resolved references
							parentUid = getElementUidByReference(parent);

							// check for not yet resolved reference
							if(UniqueNameUtil.isUmlPackagePUIN(parentUid))
							{
							    // the identifier is usable mostly for navigation
								break;
							}
								
							if(DesignModelAccess.Model.FindByUid(parentUid) == null)
							{
								break;
							}
						}
						else
						{
							parentUid = parent.Uid;
						}
			
						result.Append(UIN_SEPARATOR_STR);
						result.Append(parentUid);					
					}
				}
			
				return result.ToString();
			}


			public static string getReferencedUin(IDSElement reference)
			{
				string ret = null;

				if (reference.IsReference)
				{
					// A resolved reference takes the UIN of its live entity. A deleted or unknown
					// reference falls back to building the UIN from OriginUid and the referenced
					// entity type. A resolved reference whose entity is missing yields null.
					if(DSUtils.IsResolved(reference))
					{
						Reference orig = ModelAccess.getInstance().findElement(reference.Id) as Reference;

						if (orig != null)
						{
							if (!orig.isDeleted())
							{
								Entity origin = orig.getEntity();
								if (origin != null)
								{
									ret = origin.getUniqueName().getUin();
								}
								else
								{
									ret = null;
								}
							}
						else
							{
								ret = getUin(reference.OriginUid,
									((IDSDiagramElement)reference).getReferencedEntityType());
							}
						}
						else
						{
							ret = getUin(reference.OriginUid,
								((IDSDiagramElement)reference).getReferencedEntityType());
						}
					}
					else
					{
						ret =  getUin(reference.OriginUid,
							((IDSDiagramElement)reference).getReferencedEntityType());
					}
				}
				else
				{
					ret =  getUin(reference.Uid);
				}

				return ret;
			}

			private static string getUinFromReference(IDSElement element)
			{
				string inId = element.Uid;
				string outId = null;
			
				if (inId.StartsWith(REF_PREFIX))
				{
					outId = getUin(inId.Substring(REF_PREFIX.Length));
				}
			
				return outId;
			}
		
			public static string createUid(object fqn)
			{
				// A null fqn is replaced by a fresh object so the hash part still has something to
				// encode.
				if (fqn == null)
				{
					fqn = new object();
				}

				StringBuilder uidBuilder = new StringBuilder();
				
			    // The id joins three encoded parts: the hash of fqn, the low 32 bits of the
			    // current tick count and a random value of at least 1073741822. A part whose value
			    // is zero or negative contributes nothing.
			    String uid = 
					encode(fqn.GetHashCode()) + 
					encode((int)DateTime.Now.Ticks) + 
					encode(1073741822 + random.Next(1073741823));

				uidBuilder.Append(uid);
				
				// The suffix marks the kind of element: "_v" for a diagram, "_rr" for a reference,
				// "_l" for a link, "_n" for anything else. The checks run in this order, so a
				// reference that is also a link gets "_rr".
				if(fqn is IDSDiagram)
				{
					uidBuilder.Append("_v");
				}
				else if(fqn is IDSDiagramElement &&
					((IDSDiagramElement)fqn).IsReference)
				{
					uidBuilder.Append("_rr");
				}
				else if(fqn is IDSDiagramElement &&
					((IDSDiagramElement)fqn).IsLink)
				{
					uidBuilder.Append("_l");
				}
				else if(fqn is string)
				{
					// link ends
					string str = (string)fqn;
					// For a string fqn, the suffix from its last '_' onward is copied, so a
					// link-end id keeps the ending of the id it came from. A string with no '_'
					// makes LastIndexOf return -1, and Substring then throws.
					string ending = str.Substring(str.LastIndexOf(SEQ_UID_SEPARATOR));
					if(ending != null)
					{
						uidBuilder.Append(ending);
					}
				}
				else uidBuilder.Append("_n");
		
				return uidBuilder.ToString();
		
			}
		
			#region Dynamic reference management moved from 3.2 core
			public static string getRuntimeReferenceUid(string originUid, string parentUid)
			{
				StringBuilder strBuilder = new StringBuilder(REF_PREFIX);
				IDSElement current = (IDSElement)DesignModelAccess.Model.FindByUid(parentUid);
		
				// Walks from the parent up to the diagram, collecting ids joined by '#', then
				// appends ':' and the origin uid. This gives "ref:" + id#id...#diagramId + ":" +
				// originUid. The walk assumes every ancestor is a diagram element until a diagram
				// is reached, and a missing parentUid throws on the first access.
				do
				{
					strBuilder.Append(current.Id);
					if(current is IDSDiagram)
					{
						current = null;
					}
					else
					{
						current = ((IDSDiagramElement)current).Parent;
						if(current != null)
						{
							strBuilder.Append('#');
						}
					}
				} while(current != null);
		
				strBuilder.Append(':');
				strBuilder.Append(originUid);
		
				return strBuilder.ToString();
		
			}

			public static string getEntityTypeString(String uid)
			{		
				string ret = ENTITY_TYPE_NODE;
			
				IDSElement dsElement = DesignModelAccess.Model.FindByUid(uid);
				if (dsElement != null)
				{
					if (dsElement is IDSDiagram)
					{
						ret = ENTITY_TYPE_VIEW;
					}
					else if (dsElement is IDSDiagramElement)
					{
                        // An element with neither a source nor a destination is a node; any other
                        // diagram element is a link. An element not found in the model defaults to
                        // node.
                        if (((IDSDiagramElement)dsElement).getSource() == null && ((IDSDiagramElement)dsElement).getDestination() == null)
						{
							ret = ENTITY_TYPE_NODE;
						}
					else
					{
						ret = ENTITY_TYPE_LINK;
					}
				}
				}
			
				return ret;
			}
		
			public static string getEntityTypeString(IDSElement dsElement)
			{			
				// Returns null for a null element and for anything that is neither a diagram nor a
				// diagram element, whereas the uid overload defaults to node.
				string ret = null;
			
				if (dsElement != null)
				{
					if (dsElement is IDSDiagram)
					{
						ret = ENTITY_TYPE_VIEW;
					}
					else if (dsElement is IDSDiagramElement)
					{
                        if (((IDSDiagramElement)dsElement).getSource() == null && ((IDSDiagramElement)dsElement).getDestination() == null)
						{
							ret = ENTITY_TYPE_NODE;
						}
					else
					{
						ret = ENTITY_TYPE_LINK;
					}
				}
				}
			
				return ret;
			}

			#endregion

		
			public static string getQualifiedName(IDSElement element)
			{
				StringBuilder builder = new StringBuilder(element.getProperty("$name"));

				// Prepends parent names up to the first enclosing package. That package's
				// qualified name ends the prefix, and an empty one, as in the root, adds no
				// leading dot.
				for(IDSElement cur = element; cur.Parent != null; cur = cur.Parent)
				{
					IDSElement parent = cur.Parent;
					if (parent is IDSPackage)
					{
						string packageQName = ((IDSPackage)parent).QualifiedName;
						if (packageQName != string.Empty)
						{
							builder.Insert(0, '.');
							builder.Insert(0, packageQName);
						}
						break;
					}

					builder.Insert(0, '.');
					builder.Insert(0, parent.getProperty("$name"));			
				}
		
				// An operation is given a signature of the parameter type names. A non-parameter
				// child in the last position leaves a trailing comma.
				if("Operation" == element.getProperty("$metaclass"))
				{
					builder.Append('(');
			
					ArrayList childNodes = new ArrayList(element.GetChildElements());
			
					for(int index = 0; index < childNodes.Count; ++index)
					{
						IDSElement param = (IDSElement)childNodes[index];
						if("Parameter" == param.getProperty("$metaclass"))
						{
							builder.Append((string)param.getProperty("$typeName"));
							if(index < childNodes.Count - 1)
							{
								builder.Append(',');
							}
						}
					}
					builder.Append(')');
				}

				return builder.ToString();
			}

			/// <summary>
			/// Writes base-37 digits least significant first, so the result reads reversed; zero or
			/// a negative value yields an empty string. The digit table holds '0' twice, at index 0
			/// and index 10. Example: 40 gives index 3 then index 1, i.e. "31".
			/// </summary>
			private static string encode(int val) 
			{
				StringBuilder sb = new StringBuilder();
				
				while (val > 0) 
				{
					int i = val % (anddigits.Length);
					val = val / (anddigits.Length);
					sb.Append(anddigits[i]);
				}
				
				return sb.ToString();
			}

		}

	}
}

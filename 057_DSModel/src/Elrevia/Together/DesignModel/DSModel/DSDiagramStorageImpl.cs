/*
 * Keeps diagrams in a DSModelCache and moves them between that cache and the diagram data files
 * under each project's model-support folder. Loading walks folders, keeps files whose extension is
 * in the configured list, reads each file's FQName and either returns the cached diagram or
 * creates one and fills it from the file. Saving first refreshes the diagram's FQName and its
 * elements' FQNames from the model, then writes to the file that matches the refreshed name.
 * Rename messages from the model messenger and rename events both end in renameElementStart, which
 * copies a model element's new unique name onto the cached design element with the same id. Every
 * lookup goes through m_objDSCache, so TotalReset discards all cached diagrams at once.
 */
using Elrevia.Together.Core;
using Elrevia.Together.Core.Global;
using Elrevia.Together.Core.ModelMessenger;
using Elrevia.Together.Core.Utils;
using Elrevia.Together.DesignModel.DSModel.Cache;
using Elrevia.Together.DesignModel.DSModel.Element;
using Elrevia.Together.DesignModel.DSModel.TgSupport;
using Elrevia.Together.DesignModel.DSModel.unified;
using Elrevia.Together.OpenAPI3.CodeGen;
using Elrevia.Together.OpenAPI3.CodeGen.sm;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Util;

using System;
using System.Collections;
using System.Collections.Specialized;
using System.IO;

// redefinition due to unsuccessfull resolution
using Element             = Elrevia.Together.OpenAPI3.Model.Elements.Element;
using Entity              = Elrevia.Together.OpenAPI3.Model.Elements.Entity;
using ReferenceEnumeration = Elrevia.Together.OpenAPI3.Model.Enums.ReferenceEnumeration;
using TgCommand             = Elrevia.Together.OpenAPI3.Notify.TgCommand;


namespace Elrevia.Together.DesignModel.DSModel
{
	/// <summary>
	/// DS Diagram Storage implementation
	/// </summary>
	public class DSDiagramStorageImpl
		: IDSDiagramStorage
		, EventListener
	{
        #region Fields

        /// <summary>
        /// Holds every diagram and design element reachable through this storage, looked up by id
        /// and FQN; every lookup in this class goes through it.
        /// </summary>
        private IDSModelCache m_objDSCache = null;
        /// <summary>
        /// Stays null until DiagramFileExtensions is first read; after that it is reused by
        /// IsAllowed for every file.
        /// </summary>
        private StringCollection extensionsCache=null;

        #endregion

        #region Constructors and related methods

        /// <summary>
        /// Subscribes renameElementAction to model rename messages and registers this object with
        /// DSDiagramStorageAccess. The subscription is bound to this object rather than to the
        /// cache, so after TotalReset renames are applied to the new cache.
        /// </summary>
        public DSDiagramStorageImpl()
		{
			m_objDSCache = new DSModelCache();
			ModelMessengerAccess.Instance.OnRename += new OnRenameHandler(renameElementAction);
            
            // link diagram storage to its implementation (TgSupport package)
            DSDiagramStorageAccess.setInstance(this);
        } //end DSDiagramStorageImpl

        #endregion

        #region Cache related

        public IDSModelCache DSModelCache 
        {
            get 
            {
                return m_objDSCache;
            } //end DSModelCache
        }

        #endregion

        #region IDSDiagramStorage implementation

		/// <summary>
		/// Returns null when no element has that id or when the element with that id is not a
		/// diagram.
		/// </summary>
		public IDSDiagram getDiagram(int nId)
		{
			IDSElement element = m_objDSCache.FindById(nId);
            return element as IDSDiagram;
		} // end getDiagram
		
        public int DiagramsCount
        {
            get
            {
                return DSModelCache.DiagramsCount;
            } //end get
        } //end DiagramsCount

        /// <summary>
        /// Collects diagram files recursively from the model-support folder of each project that
        /// has model support, with no metaclass filter, and then loads each file with parent id -1.
        /// LoadDiagram returns null for a diagram already cached under another parent, so such a
        /// diagram is left out; for example, one cached with parent 12 is missing from the result,
        /// because 12 differs from -1.
        /// </summary>
        public IEnumerator LoadAllDiagrams(String reserved) 
        {
            ArrayList diagramFiles = new ArrayList();
            ArrayList objDiagrams = new ArrayList();

            IIdeProjectGroup projectGroup = IdeCoreAccess.ProjectGroup;
			for (int i = 0; i < projectGroup.Count; i++) 
            {
				IIdeProject currentProject = projectGroup[i];
				if (currentProject != null && currentProject.HasModelSupport) 
                {
                    String sFullPath = currentProject.ModelSupportFolder;
					loadFilteredFiles(null, diagramFiles, sFullPath, true);
				}
			}

			for (int i = 0; i < diagramFiles.Count; i++) 
            {
                if(reserved != null)
                {
                    StreamReader objSR = null;
                    try
                    {
                        objSR = File.OpenText(diagramFiles[i] as String);
                        String input=objSR.ReadToEnd();
                        // continue leaves the try block, but the finally block still closes the
                        // reader before the next file is read.
                        if (input.IndexOf(reserved)==-1) continue;
                    }
                    finally
                    {
                        if (objSR != null)
                            objSR.Close();
                    }
                }
				IDSDiagram objDSDiagram = LoadDiagram(diagramFiles[i] as String, -1);
                if ( objDSDiagram != null ) 
                {
					objDiagrams.Add(objDSDiagram);
				}
			}

			return objDiagrams.GetEnumerator();
        } //end LoadAllDiagrams

        /// <summary>
        /// Scans the same files as LoadAllDiagrams but only reads each matching file's FQName; no
        /// diagram is created or cached. The list receives whatever FQName returns for each file,
        /// including null.
        /// </summary>
        public IEnumerator FindDiagramsWithString(String searchString) 
        {
            ArrayList diagramFiles = new ArrayList();
            IList fqns = new ArrayList();

            IIdeProjectGroup projectGroup = IdeCoreAccess.ProjectGroup;
			for (int i = 0; i < projectGroup.Count; i++) 
            {
				IIdeProject currentProject = projectGroup[i];
				if (currentProject != null && currentProject.HasModelSupport) 
                {
                    String sFullPath = currentProject.ModelSupportFolder;
					loadFilteredFiles(null, diagramFiles, sFullPath, true);
				}
			}

			for (int i = 0; i < diagramFiles.Count; i++) 
            {
                if(searchString != null)
                {
                    StreamReader objSR = null;
                    try 
                    {
                        objSR = File.OpenText(diagramFiles[i] as String);
                        String input=objSR.ReadToEnd();
                        if (input.IndexOf(searchString)==-1) continue;
                    }
                    finally
                    {
                        if (objSR != null)
                            objSR.Close();
                    }
                }
				UnifiedDiagramDataLoader objDSLoader = new UnifiedDiagramDataLoader(diagramFiles[i] as String);
                fqns.Add(objDSLoader.FQName);
			}

			return fqns.GetEnumerator();
        } //end FindDiagramsWithString

        public Object accept(IDSVisitor visitor)
		{
			return visitor.visitDiagramStorage(this);
		} // end accept

        /// <summary>
        /// Looks only at diagrams already in the cache, by index; diagram files that have not been
        /// loaded are not found.
        /// </summary>
        public IEnumerator getDiagramsByParentId(int nParentId)
        {
            ArrayList foundElements = new ArrayList();
            for(int i = 0, count = DiagramsCount; i < count; i++)
            {
                IDSDiagram element = DSModelCache.getDiagramAt(i);
                if(element != null && element.getParentId() == nParentId)
                {
                    foundElements.Add(element);
                }
            }
            return foundElements.GetEnumerator();
        } // end getDiagramsByParentId
       
        /// <summary>
        /// Converts the project path to its model folder and loads only the files directly in that
        /// folder, not in subfolders, each under nParentId. A path that maps to null yields an
        /// empty enumerator.
        /// </summary>
        public IEnumerator LoadPackageDiagrams(String sPath, int nParentId, String sMetaclass)
        {
            String sFilteredPath = DSUtils.ProjectPathToModelPath(sPath);
			ArrayList objDSDiagrams = new ArrayList();
			if(sFilteredPath != null)
            {
				ArrayList objDiagramFiles = new ArrayList();
                loadFilteredFiles(sMetaclass, objDiagramFiles, sFilteredPath, false);
                for(int i = 0; i < objDiagramFiles.Count; i++)
                {
                    IDSDiagram objDSDiagram = LoadDiagram(objDiagramFiles[i] as String, nParentId);
                    if(objDSDiagram != null)
                    {
                        objDSDiagrams.Add(objDSDiagram);
                    }
                }
			}
			return objDSDiagrams.GetEnumerator();
        }  // end LoadPackageDiagrams
        
        public IDSDiagram CreateDiagram(String sFQName, int nParentId, String sFileName)
		{
			// When the FQN is already cached, that diagram is returned unchanged, and nParentId
			// and sFileName are not applied to it.
			IDSDiagram objDSDiagram = m_objDSCache.FindByFQN(sFQName) as IDSDiagram;
			if (objDSDiagram == null)
            {
                objDSDiagram = m_objDSCache.CreateDiagram(sFQName, nParentId, sFileName);
            }
			return objDSDiagram;
		} // end CreateDiagram

        public IDSDiagram CreateDiagram(int parentId, String fileName)
        {
            // No FQN is given, so no lookup comes first and every call goes straight to the
            // cache's CreateDiagram.
            IDSDiagram objDSDiagram = m_objDSCache.CreateDiagram(parentId, fileName);
            return objDSDiagram;
        } //end CreateDiagram

        /// <summary>
        /// Create diagram for the parent and defined file name and meta-class   
        /// </summary>
        /// <param name="parentId"> id of the diagram's parent</param>
        /// <param name="fileName"> name of the file where to save diagram</param>
        /// <param name="metaclass"> type of the diagram to create</param>
        /// <returns>new diagram</returns>
        public IDSDiagram CreateDiagram(int parentId, String fileName, String metaclass)
        {
            IDSDiagram objDSDiagram = CreateDiagram(parentId, fileName);
            objDSDiagram.setProperty("$metaclass", metaclass);
            return objDSDiagram;
        } //end CreateDiagram
        
        public void SaveDiagram(int nId)
        {
            // An unknown id gives a null diagram, which SaveDiagram(IDSDiagram, Boolean) ignores.
            SaveDiagram(getDiagram(nId));
        } // end SaveDiagram
		
		public void SaveDiagram(IDSDiagram objDSDiagram)
		{
			SaveDiagram(objDSDiagram, true);
		} //end SaveDiagram

        public void SaveAllDiagrams()
        {
			// Synchronizes once for the whole batch; each diagram is then saved with
			// bResolveShortcut false, so the per-diagram save does not synchronize again.
			Synchronizer.getInstance().Synchronize();
            
			for (int i = 0, count = this.DiagramsCount; i < count; i++)
			{
                IDSDiagram objDSDiagram = DSModelCache.getDiagramAt(i);
				if (objDSDiagram != null)
				{
					SaveDiagram(objDSDiagram, false);
				}
			}		
        } // end SaveAllDiagrams
		
		public void DeleteDiagram(int nId)
		{
            // Only diagrams are deleted, and an id that names no diagram does nothing. The diagram
            // is deleted first and its file is then excluded from the project.
            IDSDiagram diagram = m_objDSCache.FindById(nId) as IDSDiagram;
            if (diagram != null)
            {
                diagram.Delete();
                DSUtils.ExcludeDiagramFileFromProject(diagram);
            }
        } // end DeleteDiagram
        #endregion

        #region Privat methods

        private void loadFilteredFiles(String metaclass, ArrayList files, String dir, Boolean recursively) 
        {
            // A missing folder adds nothing. A folder's own files are added before its subfolders
            // are walked, depth first.
            if ( !Directory.Exists(dir) ) return;

            String[] list = Directory.GetFiles(dir);
            for ( int i = 0; i < list.Length; i++ ) 
            {
                if ( IsAllowed(list[i], metaclass) ) files.Add(list[i]);
			}

			if (recursively) 
            {
                String[] dlist = Directory.GetDirectories(dir);
                for ( int i = 0; i < dlist.Length; i++ ) 
                {
					loadFilteredFiles(metaclass, files, dlist[i], true);
				}
			}
        } // end loadFilteredFiles


        /// <summary>
        /// Returns the diagram for a data file, or null in three cases: the file has no FQName, the
        /// diagram is already cached under a different parent id, or an exception occurs before a
        /// diagram is obtained. A new diagram is named after the file without its extension; for
        /// example, a/b/Main.ext gives Main.
        /// </summary>
        internal IDSDiagram LoadDiagram(String filePath, int parentId) 
        {
            IDSDiagram diag = null;

            try 
            {
                UnifiedDiagramDataLoader objDSLoader = new UnifiedDiagramDataLoader(filePath);
				String fqn = objDSLoader.FQName;
				if ( fqn != null ) 
                {
                    // if already loaded, return the previously cached diagram
					diag = m_objDSCache.FindByFQN(fqn) as IDSDiagram;
					if (diag == null) 
                    {
                        // The diagram has to be attached to the loader before Load runs, because
                        // Load fills that attached diagram from the file.
                        diag = CreateDiagram(fqn, parentId, Path.GetFileNameWithoutExtension(filePath));
                        objDSLoader.DSDiagram = diag;
						objDSLoader.Load();
                        diag.PresentationName = objDSLoader.PresentationName;
                    }
                    else 
                    {
                        // A diagram cached under another parent is not handed out to this parent.
                        if (diag.getParentId() != parentId) 
						{
							diag = null;
                    }
                    }

					if (diag != null) 
                    {
						// Newly loaded and already cached diagrams both have their file included
						// in the project.
						DSUtils.IncludeDiagramFileInProject(diag);
					}
				}
            }
			catch (Exception e) 
            {
            }

            // Exceptions are swallowed above. If one occurs after the diagram was created, that
            // diagram is still returned, but its file is not included in the project.
            return diag;
        } //end LoadDiagram

		/// <summary>
		/// Writes the diagram unless it is read-only or has no matching model element. Its FQName
		/// is refreshed from the model first, and the data file is chosen from that refreshed
		/// FQName, so after a rename the diagram is written to the file for its new name.
		/// </summary>
		internal void SaveDiagram(IDSDiagram objDSDiagram, Boolean bResolveShortcut)
		{
			if (objDSDiagram == null)
				return;

			// A read-only diagram is not written; a notification command carrying its id as text
			// is sent instead.
			if(objDSDiagram.IsReadonly)
			{
				NotificationControllerAccess.GetInstance().SendCommand(TgCommand.CreateCommand(7, 1, Convert.ToString(objDSDiagram.Id), ""));
			}

			if(objDSDiagram.IsReadonly)
				return;

            Element objElement = ModelAccess.getInstance().findElement(objDSDiagram.Id);
            if (objElement != null)
			{
                if (bResolveShortcut)
                {
				    // With bResolveShortcut true, this single save synchronizes first;
				    // SaveAllDiagrams passes false because it has already synchronized once
				    // itself.
				    Synchronizer.getInstance().Synchronize();
                }
                
                objDSDiagram.FQName = objElement.getUniqueName().getUin();
                
                // Root elements are visited from last to first, so if renameDiagramElement deletes
                // one from the list, the indexes not yet visited still point at the same elements.
                for (int i = objDSDiagram.RootElementsCount - 1; i >= 0; i--)
				{
					renameDiagramElement(objDSDiagram.getRootElementAt(i));
				}
                UnifiedDiagramDataSaver objDSSaver = new UnifiedDiagramDataSaver(objDSDiagram, DSUtils.GetDiagramDataFile(objDSDiagram.FQName));
				objDSSaver.SaveDiagram();
				DSUtils.IncludeDiagramFileInProject(objDSDiagram);
			}
		} // end SaveDiagram

		/// <summary>
		/// Checks the element tree breadth first and stops at the first unresolved element; a
		/// diagram with no root elements returns true. The bResult tests in the loop conditions end
		/// the outer loops after the inner break.
		/// </summary>
		private bool isDiagramResolved(IDSDiagram objDSDiagram)
		{
			//Breadth-first traversing : a tree is processed level by level
			ArrayList objDiagramNodes = new ArrayList();
			ArrayList objChildNodes = new ArrayList();
			
			bool bResult = true;
	  
			for (int i = objDSDiagram.RootElementsCount - 1; bResult && i >= 0; i--)
			{
				IDSDiagramElement objDSDiagramElement = objDSDiagram.getRootElementAt(i);
				if (!objDSDiagramElement.IsResolved)
				{
					bResult = false;
					break;
				}

				objDiagramNodes.Add(objDSDiagramElement);
			}  
      
			while (bResult && objDiagramNodes.Count > 0)
			{
				for (int i = objDiagramNodes.Count - 1; bResult && i >= 0; i--)
				{
					IDSDiagramElement objDSDiagramElement = (IDSDiagramElement) objDiagramNodes[i];
					for (int j = objDSDiagramElement.ChildElementsCount - 1; bResult && j >= 0; j--)
					{
						IDSDiagramElement objDSChildElement = objDSDiagramElement.getChildElementAt(j);
						if (!objDSChildElement.IsResolved)
						{
							bResult = false;
							break;
						}
						else
						{
							objChildNodes.Add(objDSChildElement);
						}
					}					
				}

				objDiagramNodes.Clear();
				objDiagramNodes.AddRange(objChildNodes);
				objChildNodes.Clear();				
			}
			return bResult;
		} //end isDiagramResolved

        /// <summary>
        /// Discards all cached diagrams and elements by replacing the cache; nothing is saved
        /// beforehand.
        /// </summary>
        public void TotalReset()
        {
            m_objDSCache = new DSModelCache();
        } //end TotalReset

        #endregion

        #region EventListener implementation

		/// <summary>
		/// This class does not override ToString, so Object.ToString supplies the full type name as
		/// the id.
		/// </summary>
		public String GetEventListenerID()
		{
			//required by openAPI interface
			return ToString();
		} //end GetEventListenerID

		public int GetEventListenerKind()
		{
			return 0;
		} //end GetEventListenerKind

        /// <summary>
        /// Only one category and message pair triggers renameElementEnd; every event gets 1 as the
        /// result.
        /// </summary>
        public int Notify( TgEvent evt )
		{
			int nResult = 1;

			if ( evt.Category == 9 &&
				 evt.Message == 1 )
			{
				renameElementEnd();
			} //end if
 
			return nResult;
		} //end Notify

        #endregion

        #region Model - Design Rename actions

        /// <summary>
        /// The old and new FQNs passed in are not used; the new name is read from the element
        /// itself.
        /// </summary>
        private void renameElementAction(Element objModelElement, String sOldFQN, String sNewFQN)
		{
			renameElementStart(objModelElement);
		} //end renameElementAction

        /// <summary>
        /// Only the first changed detail that is a rename property change is handled; any later
        /// renamed elements in the same delta are not processed here.
        /// </summary>
        private void renameElementEnd()
		{
            Element objModelElement = null;

            ModelDelta objModelDelta = ModelAccess.getInstance().getModelDelta();
            ElementDeltaDetailEnumeration changedDetailsEnum = objModelDelta.getChangedElementsDetail();
            while (changedDetailsEnum.hasMoreElements())
            {
                ElementDeltaDetail detail = changedDetailsEnum.next();
                if(detail.DetailType == ElementDeltaDetailType.PROPERTY_CHANGED_DETAIL)
                {
                    PropertyChangedDetail pcDetail = detail.Detail as PropertyChangedDetail;
                    if(pcDetail != null && pcDetail.IsRenamed)
                    {
                        objModelElement = ModelAccess.getInstance().findElement(detail.ElementId);
                        break;
                    }
                }
            }
			
			if (objModelElement != null)
			{
                renameElementStart(objModelElement);
			}
		} //end renameElementEnd

        private void renameElementStart(Element objModelElement)
        {
			// Looks up the cached design element under the model element's id; when none is
			// cached, nothing changes.
			IDSElement objDSElement = m_objDSCache.FindById(objModelElement.getUniqueName().getID()) as IDSElement;
			if(objDSElement != null)
			{
				objDSElement.FQName = objModelElement.getUniqueName().getUin();
			}
        } //end renameElementStart

        private void renameElement(Entity objModelElement)
        {
			
			// For each reference whose origin is the entity, updates the cached design element
			// that has the reference's id. Its FQName becomes the reference's unique name, and an
			// ElementFQN property is overwritten only if it is already set.
			ReferenceEnumeration referenceEnum = ModelSearchHelper.GetReferencesByOrigin(objModelElement);
			while(referenceEnum.hasMoreElements())
			{
				Reference currentRef = referenceEnum.next();
				IDSElement objDSElement = m_objDSCache.FindById(currentRef.getUniqueName().getID());
				if (objDSElement != null)
				{
					objDSElement.FQName = currentRef.getUniqueName().getUin();
					if(objDSElement.getProperty("ElementFQN") != null)
					{
						objDSElement.setProperty("ElementFQN", objModelElement.getUniqueName().getUin());
					}
				}
			} //end while
        } //end renameElement

        private void renameDiagramElement(IDSDiagramElement objDSDiagramElement)
		{
            // Children are handled before the element itself and from last to first, so if a child
            // is deleted, the indexes still to be visited are not shifted.
            for(int i = objDSDiagramElement.ChildElementsCount - 1; i >= 0; i--)
	        {
				renameDiagramElement(objDSDiagramElement.getChildElementAt(i));
            }
            
			Element objModelElement = ModelAccess.getInstance().findElement(objDSDiagramElement.Id);
			// An element missing from the model is deleted when it has neither an FQName nor a
			// uid, or when either one is zero-length; otherwise it is kept. For example, FQName
			// null with uid x keeps it, while FQName null with a zero-length uid deletes it.
			if(objModelElement == null)
			{
				if(objDSDiagramElement.FQName == null && objDSDiagramElement.getUid() == null)
				{
                    objDSDiagramElement.Delete();
                    return;
				}
				else if((objDSDiagramElement.FQName != null && objDSDiagramElement.FQName.Length == 0) ||
						(objDSDiagramElement.getUid() != null && objDSDiagramElement.getUid().Length == 0) )
				{
                    objDSDiagramElement.Delete();
                    return;
				}
			}
			else
			{
				objDSDiagramElement.FQName = objModelElement.getUniqueName().getUin();
			
				// Only participants found in the model get a new FQName; the others keep their
				// current one.
				ArrayList participants = objDSDiagramElement.getParticipants().getParticipants();
				for(int i = participants.Count - 1; i >= 0; i--)
				{
					IDSParticipant part = participants[i] as IDSParticipant;
					objModelElement = ModelAccess.getInstance().findElement(part.Id);
					if(objModelElement != null)
					{
						part.FQName = objModelElement.getUniqueName().getUin();
					}
				}
			}
		} //end renameDiagramElement
        
        #endregion

		#region Diagram file filtering

		/// <summary>
		/// Determine whether the extension of the file-name belongs to the
		/// diagram file extensions list.
		/// </summary>
		/// <param name="fileName">the name of the file used for the determination</param>
		/// <param name="metaclass"> the required type of the diagram.</param>
		/// <returns></returns>
		private Boolean IsAllowed(String fileName, String metaclass) 
        {
			// The extension is compared without its dot, exactly and case-sensitively, against the
			// list; for example, Main.Abc passes only if Abc is listed exactly as written. A name
			// with no extension, or one ending in a dot, gives a zero-length extension and is
			// rejected.
			String onlyFileName = Path.GetFileName(fileName);
			Boolean isAllowed = false;
			String ext = Path.GetExtension(fileName);
			if ( ext != null && ext.Length > 1 ) 
            {
				ext = ext.Substring(1); //remove dot
				if (DiagramFileExtensions.Contains(ext))
                {
					isAllowed=true;
				}
			}
			return isAllowed;
		} // end IsAllowed

		/// <summary>
		/// get and cashs file extentions in the StringCollection variable 
		/// </summary>
		/// <returns>configured file extentions as string collection</returns>
		public StringCollection DiagramFileExtensions 
        {
			get 
            {
				// The collection is built once per instance and the same object is returned each
				// time, so a caller that changes it changes all later filtering.
				if (extensionsCache == null) 
                {
					extensionsCache = new StringCollection();
					extensionsCache.AddRange(Constants.DiagramFileExtension.ALL_EXTENSIONS);
				}
				return extensionsCache;
			}
		} //end DiagramFileExtensions
		#endregion
    } // end DSDiagramStorageImpl
} // end namespace

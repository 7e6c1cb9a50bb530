using System;
using System.Collections;
using System.IO;

namespace Elrevia.Together.DesignModel.DSModel.Cache
{
	/// <summary>
	/// Specifies methods to be called when the element gets deleted.
	/// </summary>
	/// <param name="element">the element being deleted.</param>
	public delegate void OnDeletedHandler (DSBaseElement element);
	
	/// <summary>
	/// Specifies methods to be called when the element gets renamed.
	/// </summary>
	/// <param name="element">the element being renamed.</param>
	public delegate void OnRenameHandler (DSBaseElement element, string sNewName);

	/// <summary>
	/// Specifies methods to be called when the element gets an Id assigned.
	/// </summary>
	/// <param name="element">the element being renamed.</param>
	public delegate void OnSetIdHandler (DSBaseElement element);

	/// <summary>
	/// A diagram is both an element and the owner of its elements, with its own lookup cache over
	/// them.
	/// </summary>
	public class DSDiagram : DSBaseElement, IDSDiagram, IDSElement
	{
		#region Fields
		private DoubleCache     doubleCache;
		private ArrayList       elements;
		private string          presentationName;
		private int             parentId;
		private string          fileName;
		#endregion
		
		#region Constructor
		/// <summary>
		/// Diagrams have no owner, so the base receives null and Diagram returns null for them.
		/// </summary>
		public DSDiagram(string sFQName, int nParentId, string sFileName)
			: base(null, DSElementType.Diagram, sFQName)
		{
			doubleCache     = new DoubleCache();
			elements        = new ArrayList();
			parentId        = nParentId;
			fileName        = sFileName;
			
			// set the current presentation name as the name of the "diagram file".
			setProperty("$name", sFileName);
		}
		
		public DSDiagram(int parentId, string fileName)
			: this((string) null, parentId, fileName)
		{
		}
		#endregion

		#region Diagram members
		public bool IsReadonly 
		{ 
			get
			{
				bool isReadOnly = false;
				try 
				{
					// try to get diagram file name
					string file = DSUtils.GetDiagramDataFile(this);
					// Without a data file name, the diagram is treated as read-only.
					if (file != null)
					{
						isReadOnly = ((int) File.GetAttributes(file) & 
							(int) (FileAttributes.ReadOnly | FileAttributes.System | FileAttributes.Offline)) != 0;	
					}
					else
					{
						isReadOnly = true;
					}
				}
				catch (FileNotFoundException)
				{
					// the diagram file may not exist yet when this is called
					isReadOnly = false;
				}
				catch (IOException)
				{
					isReadOnly = true;
				}
				catch (ArgumentException)
				{
					isReadOnly = true;
				}
				return isReadOnly;
			}
		}
		
		/// <summary>
		/// Always reports no elements; callers walk the tree through the root elements instead.
		/// </summary>
		public int ElementsCount                        { get { return 0;                                  } }
		public IDSDiagramElement getElementAt(int nIndex)         { return null;                           }
		
		public int RootElementsCount                      { get { return elements.Count;                     } }
		public IDSDiagramElement getRootElementAt(int nIndex)     { return elements[nIndex] as IDSDiagramElement;  }
		public IDSElement FindByFQN(string sFQName)
		{
		    // The uid is tried first, because unnamed elements are cached only by uid.
		    IDSElement objElement = this.FindByUid(sFQName);
		    if (objElement == null)
			{
				if (FQName != null && FQName.Equals(sFQName))
				{
					objElement = this;
				}
				else
				{
        			objElement = doubleCache.FindByFQN(sFQName) as IDSElement;
				}
			}
			return objElement;
		}
		
		public IDSElement FindById (int nId)
		{
			IDSElement objElement   = null;
			if (Id == nId)
			{
				objElement = this;
			}
			else
			{
		    	objElement = doubleCache.FindByID(nId) as IDSElement;
			}
				
			return objElement;
		}

		public IDSElement FindByUid(string uid)
		{
			IDSElement objElement = null;
			if (getUid() == uid)
			{
				objElement = this;
			}
			else
			{
				objElement = doubleCache.FindByUid(uid) as IDSElement;
			}
			return objElement;
		}

		public void registerElement(string fqn, IDSElement element)
		{
		    doubleCache.Add(fqn, element);
		}
		
		public IDSDiagramElement CreateElement(IDSDiagramElement parent, string sFQName, string uid)
		{
			DSHierarchyNode element = new DSHierarchyNode(this, sFQName);
			if (uid != null)
			{
				element.setUid(uid);
			}

			// The handlers keep the diagram cache in step with deletes, renames and id changes of
			// the element.
			element.OnDelete    += new OnDeletedHandler(this.OnElementDeleted);
			element.OnRename    += new OnRenameHandler(this.OnElementRenamed);
			element.OnSetId     += new OnSetIdHandler(this.OnElementSetId);
			
			if (parent == null)
			{
				this.elements.Add(element);
			}
			else
			{
				// The parent must be a DSHierarchyNode; any other type leaves parentElement null
				// and Add throws.
				DSHierarchyNode parentElement = parent as DSHierarchyNode;
				parentElement.Add(element);
			}

			// Unnamed elements are cached by uid; when they are later named, Rename registers them
			// by FQName through registerElement.
			if (sFQName != null)
			{
				doubleCache.Add(element.FQName, element);
			}
			else
			{
				doubleCache.AddByUid(element.getUid(), element);
			}
			return element;
		}

		public IDSDiagramElement CreateElement(IDSDiagramElement parent, string sFQName)
		{
			return this.CreateElement(parent, sFQName, null);
		}
		
		public IDSDiagramElement CreateElement(string metaclass, IDSDiagramElement parent)
		{
		    IDSDiagramElement result = CreateElement((IDSDiagramElement) parent, null);
		    result.setProperty("$metaclass", metaclass);
		    return result;
		}
		
		public string PresentationName 
		{ 
			get { return this.presentationName; } 
			set { this.presentationName = value; } 
		}
		
		public string FileName
		{
			get { return this.fileName; }
			set { this.fileName = value; }
		}
		
		public int getParentId()
		{
			return this.parentId;
		}
		
		/// <summary>
		/// Accepts visitor pattern for diagram.
		/// </summary>
		/// <param name="visitor">object representing visitor instance.</param>
		/// <returns>visitor's specific state.</returns>
		public object accept(IDSVisitor visitor)
		{
			return visitor.visitDiagram(this);
		}
		#endregion
		
		#region DSBaseElement members
		protected override void DoDelete()
		{
			doubleCache.Clear();
			elements.Clear();
			
		    // The file names are read before the files are deleted; deletion errors are ignored,
		    // so Delete always continues.
		    string diagramFile      = DSUtils.GetDiagramDataFile(this);
		    string metaPropertyFile = DSUtils.GetDiagramConfigFile(this);
		    try
			{
		        File.Delete(diagramFile);
		        File.Delete(metaPropertyFile);
		    }
			catch (Exception)
			{
		    }
		}
		#endregion
		
		#region Public members
		/// <summary>
		/// Detaches the diagram from the model without touching its files, unlike Delete.
		/// </summary>
		public void Unlink()
		{
			doubleCache.Clear();
			elements.Clear();
			
			// Trigger the event
			if (OnDelete != null)
				OnDelete(this);
		}

		// Override the base class to make sure that we'll rename files as well
		public override void setProperty(string propertyName, string propertyValue)
		{
			// Diagram is already created
			if (IsResolved && "$name".Equals(propertyName))
			{
				if (this.SetName(propertyValue))
				{
					base.setProperty(propertyName, propertyValue);
				}
			}
			else
			{
				base.setProperty(propertyName, propertyValue);	
			}
		}

		/// <summary>
		/// Renames the diagram data and config files.
		/// </summary>
		/// <param name="name">The new name for this Diagram</param>
		/// <returns>true if the rename was successful, false otherwise.</returns>
		public bool SetName(string name)
		{
			bool completed = true;
			// Save the old names
			string dataFileName     = DSUtils.GetDiagramDataFile(this);
			string configFileName   = DSUtils.GetDiagramConfigFile(this);
			string fName = this.FileName;

			// Remove the current file from the project.
			DSUtils.ExcludeDiagramFileFromProject(this);

			// Change the name that will return the new filenames
			this.FileName = name;

			// Check if the new file does not exist!
			string newDataFileName   = DSUtils.GetDiagramDataFile(this);
			string newConfigFileName = DSUtils.GetDiagramConfigFile(this);
			// An existing target only marks failure; the moves below are still attempted, and
			// File.Move throws when the target exists.
			if (File.Exists(newDataFileName) || File.Exists(newConfigFileName))
			{
				completed = false;
			}

			bool dataMoved = false;
			try
			{
				if (File.Exists(dataFileName))
				{
					File.Move(dataFileName, newDataFileName);
					dataMoved = true;
				}

				if (File.Exists(configFileName))
				{
					File.Move(configFileName, newConfigFileName);
				}
			}
			catch (Exception)
			{
				completed = false;
			}

			// FileName is restored, and a data file already moved before a later failure is moved
			// back to its old name.
			if (!completed)
			{
				if (dataMoved)
				{
					try
					{
						File.Move(newDataFileName, dataFileName);
					}
					catch (Exception)
					{
					}
				}
				// Restore the current filename if rename was not successful
				this.FileName = fName;
			}

			// Add the current file to the project.
			DSUtils.IncludeDiagramFileInProject(this);
			
			return completed;
		}

		/// <summary>
		/// Tells if the given name is valid for the current diagram, i.e. does not conflict with 
		/// an existing file with the same name in the project. 
		/// This method is used by the naming system.
		/// </summary>
		/// <param name="name">the name to check namability for</param>
		/// <returns>true if the current diagram can support the given name</returns>
		public bool CanSetName(string name)
		{
			bool canRename = true;
			bool hasConfig = false;
			// Invalid names are rejected before any file state is examined.
			if (!DSUtils.validateFilename(name))
			{
				return false;
			}

			string dataFileName     = DSUtils.GetDiagramDataFile(this);
			string configFileName   = DSUtils.GetDiagramConfigFile(this);
			
			// Does it have a config file ?
			if (File.Exists(configFileName))
			{
				hasConfig = true;
			}

			// Save the old name, so we can restore it.
			string diagramName = this.FileName;

			string newDataFileName      = null;
			string newConfigFileName    = null;
			try
			{
				// Check if the existing diagram files are read only
				if (File.Exists(dataFileName) && (( (int) File.GetAttributes(dataFileName) & (int) FileAttributes.ReadOnly) != 0))
				{
					canRename = false;
				}

				if (canRename)
				{
					if (hasConfig && (((int) File.GetAttributes(configFileName) & (int) FileAttributes.ReadOnly) != 0))
						canRename = false;
				}

				// We are renaming since they are both writables
				if (canRename)
				{
					// FileName is changed only to derive the target paths; the finally block
					// always restores it, even when a check throws.
					this.FileName     = name;
					newDataFileName   = DSUtils.GetDiagramDataFile(this);
					canRename         &= !File.Exists(newDataFileName);

					if (canRename && hasConfig)
					{
						newConfigFileName = DSUtils.GetDiagramConfigFile(this);
						canRename     &= !File.Exists(newConfigFileName);
					}
				}

				// Check if we can create the file.
				if (canRename)
				{
					canRename &= DSUtils.checkCanCreateNewFile(newDataFileName);
					if (canRename && hasConfig)
					{	
						canRename &= DSUtils.checkCanCreateNewFile(newConfigFileName);
					}
				}
			}
			finally
			{
				this.FileName = diagramName;
			}
			return canRename;
		}
		#endregion

		#region Event Handlers
		/// <summary>
		/// Event handler that will be triggered when the element gets deleted.
		/// </summary>
		/// <param name="element">the element being deleted.</param>
		private void OnElementDeleted(DSBaseElement element)
		{
			if (element.FQName != null)
			{
				doubleCache.RemoveByFQN(element.FQName);
			}
			// Uid and Id entries are removed unconditionally, so unnamed elements leave the cache
			// too.
			doubleCache.RemoveByUid(element.getUid());
			doubleCache.RemoveById(element.Id);
			
			if (element.ElementType == DSElementType.Element)
			{
				DSHierarchyNode node = element as DSHierarchyNode;
				// Only root elements are held in this list; child nodes have already been removed
				// from their parent in DoDelete.
				if (node.Parent == null)
				{
					this.elements.Remove(node);
				}
			}
		}
		
		/// <summary>
		/// Removes the element, by uid, from the participants of parent and every node below it.
		/// </summary>
		private void RemoveParticipant(DSHierarchyNode element, IDSDiagramElement parent)
		{
			string uid = parent.getUid();
			IDSParticipants parentParticipants = parent.getParticipants();
			if (parentParticipants.hasParticipant(element.getUid()))
			{
				parentParticipants.Remove(element.getUid());
			}
			for (int	i = 0; i < parent.ChildElementsCount; i++)
			{
				RemoveParticipant(element, parent.getChildElementAt(i));
			}
		}
		
		/// <summary>
		/// Event handler that will be triggered when an element gets renamed.
		/// </summary>
		/// <param name="element">the element that is being renamed.</param>
		/// <param name="sNewName">the new name of the element.</param>
		private void OnElementRenamed(DSBaseElement element, string sNewName)
		{
			// Called before the element's FQName changes, so the old name is still the cache key.
			this.doubleCache.Rename(element.FQName, sNewName);
		}

		/// <summary>
		/// Event handler that will be triggered when an element gets an id asigned.
		/// </summary>
		/// <param name="element">the element that has the id changed.</param>
		private void OnElementSetId(DSBaseElement element)
		{
			// Unnamed elements are keyed by uid; named ones by FQName.
			if (element.FQName == null)
			{
				this.doubleCache.SetIdByUid(element.getUid(), element.Id);
			}
			else
			{
				this.doubleCache.SetId(element.FQName, element.Id);
			}
		}
		#endregion
	}
}

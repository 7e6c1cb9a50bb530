/*
 * Loads a diagram data file, an XML document whose root is nodeSet, into the model storage this
 * loader is bound to. Load reads the view element's properties onto the storage, then creates or
 * reuses node, link and reference elements for the XML children, marking each loaded element in
 * m_postLoadElements. postLoad then deletes the storage's children that were never marked. An
 * element already in the model with a given uid is reused only when its parent and storage still
 * match; otherwise it is deleted and recreated. The diagram uid and the default-diagram flag are
 * cached and can be read from the raw file text without parsing the document.
 */
namespace Elrevia.Together.DesignModel.DSModel.Impl.unified
{
	using System;
	using System.IO;
	using System.Collections;
	using System.Text.RegularExpressions;
	using System.Xml;
	using Elrevia.Together.InternalAPI;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.InternalAPI.Util.Persistence;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model;

	internal class UnifiedDiagramDataLoader : XmlStorage
	{
		// The Regex is used to find the diagram uid only.
		// This is important because before verifying the diagram content, all of it's
		// elements will be loaded. This fact will trigger a lot of exceptions.
		private static readonly string sDIAGRAM_UID_REGEX =  @"\<view\s+uin=""(?<uid>[\w-]+)""";
		/// <summary>
		/// Matches the first opening view tag with a uin attribute; for text such as &lt;view
		/// uin="ab-12"&gt; the uid group is ab-12, since only word characters and hyphens are
		/// captured.
		/// </summary>
		private static readonly Regex s_DiagramUidRegex = new Regex(sDIAGRAM_UID_REGEX, RegexOptions.Compiled | RegexOptions.CultureInvariant);
		/// <summary>
		/// Replacement pattern for Match.Result that expands to the text captured by the named
		/// group uid.
		/// </summary>
		private static readonly string sUID_GROUP_NAME = @"${uid}";

		/// <summary>
		/// Values picked from a node's property children by getNodeInfo; of these, only metaclass
		/// is read, by loadNode.
		/// </summary>
		private struct BaseNodeInfo
		{
			public string metaclass;
			public string name;
			public bool isShortcut;
		}

		/// <summary>
		/// Cached diagram uid; null means not yet computed, and getUid fills it on first use.
		/// reset() keeps it, and reset(uid) replaces it.
		/// </summary>
		private string m_uidCache = null;
		/// <summary>
		/// Container node that nodes of an interaction diagram are created under;
		/// getInteractionContainer finds or creates it once, and reset clears it.
		/// </summary>
		private IDSElement m_interactionDummyContainer = null;
		/// <summary>
		/// Caches isDefaultDiagram's answer as Boolean.TrueString or FalseString; null means not
		/// yet computed.
		/// </summary>
		private string m_diagramProperties = null;
		private IDSStorage m_storage = null;
		// Used to store a marker (Uids) for valid post-loaded elements
		// that are not parsed in the original traversal.
		private Hashset m_postLoadElements = null;

		/// <summary>
		/// Set only by setLoading. It is true only when loadStorableProperties finds no view node
		/// for a diagram storage, which makes isLoading() return false so that Load skips node
		/// loading.
		/// </summary>
		private bool m_isLoading = false;

		/// <summary>
		/// Binds no storage and loads the document; Load returns at once until DSStorage is set.
		/// </summary>
		public UnifiedDiagramDataLoader(string sDataFile) : this(null, sDataFile, true)
		{
		}

		// We use a weak reference for a data node so that we can release it at a later stage when file content is
		// changing - makes it possible to update the data object with new content.
		private WeakReference m_refDataNode = new WeakReference(null);

		/// <summary>
		/// With loadDocument false the uid is taken from storage at once, so storage must be
		/// non-null in that case, and getUid then returns it without reading the file unless it is
		/// null.
		/// </summary>
		public UnifiedDiagramDataLoader(IDSStorage storage, string sDataFile, bool loadDocument) : base(sDataFile, loadDocument)
		{
			DSStorage = storage;
			if (!loadDocument)
			{
				m_uidCache = storage.Uid;
			}
		}

		protected override string GetRootName()
		{
			return "nodeSet";
		}

		/// <summary>
		/// Same as reset() followed by replacing the cached uid; reset() alone leaves the cached
		/// uid as it was.
		/// </summary>
		public void reset(string uid)
		{
			reset();
			m_uidCache = uid;
		}

		public void reset()
		{
			// Dropping the view node makes the next getViewNode search the document again.
			setDataNode(null);
			m_diagramProperties = null;
			m_interactionDummyContainer = null;
			// Not sure this is needed, but it is always good to have
			// the document in sync with reality
			reloadDocument();
		}

		/// <summary>
		/// Computes the uid once and caches it. A package storage gives its own Uid. Otherwise the
		/// view element's uin attribute is read when the document is initialized, and if that
		/// yields null the raw file text is scanned with the regex.
		/// </summary>
		public string getUid()
		{
			if (m_uidCache == null)
			{
				// This is necessary to avoid loading the diagram
				// when file is not loaded.
				if (DSStorage is IDSPackage)
				{
					m_uidCache = DSStorage.Uid;
				}
				else
				{
					if (IsInitialized == true)
					{
						m_uidCache = GetAttrValueByName(getViewNode(), "uin");
					}
					if (m_uidCache == null)
					{
						m_uidCache = postFilterUid();
					}
				}
			}
			return m_uidCache;
		}

		/*
		 * There is no diagram loaded. 
		 * This function should try to find the diagram uid in the raw file content.
		 */
		private string postFilterUid()
		{
			// Returns the uid group of the first match, or null when the file has no content or no
			// matching view tag; for <view uin="d-7"> it returns d-7.
			string retVale = null;
			string content = FileProxy.GetContent();
			if (content == null)
			{
				return null;
			}
			Match match = s_DiagramUidRegex.Match(content);
			if (match.Success)
			{
				retVale = match.Result(sUID_GROUP_NAME);
			}
			return retVale;
		}

		/// <summary>
		/// Tells whether the view carries a $defaultDiagram property, whatever its value. Before
		/// the document is initialized, a plain substring search on the raw text decides;
		/// afterwards, the view's property children are checked by name. The answer is cached until
		/// reset.
		/// </summary>
		private bool isDefaultDiagram()
		{
			// Fast check using brute force and knowledge of pattern-- 
			if (m_diagramProperties == null)
			{
				string content = FileProxy.GetContent();
				if (content == null || content.Length == 0)
				{
					m_diagramProperties = Boolean.FalseString;
				}
				else
				{
					m_diagramProperties = Boolean.FalseString;
					if (IsInitialized == false)
					{
						string matcher = "<property name=\"$defaultDiagram";
						if (content.IndexOf(matcher) != -1)
						{
							m_diagramProperties = Boolean.TrueString;
						}
					}
					else
					{
						XmlNode dataNode = getViewNode();
						if (dataNode != null)
						{
							foreach (XmlNode child in dataNode.ChildNodes)
							{
								if (child.Name == "property")
								{
									XmlNode attrName = child.Attributes.GetNamedItem("name");
									if ("$defaultDiagram" == attrName.Value)
									{
										m_diagramProperties = Boolean.TrueString;
									}
								}
							}
						}
					}
				}
			}
			return Convert.ToBoolean(m_diagramProperties);
		}

		public override IDSStorage DSStorage
		{
			get
			{
				return m_storage;
			}
			set
			{
				m_storage = value;
			}
		}

		/// <summary>
		/// The package that owns the loaded elements: the storage itself when it is a package, a
		/// diagram storage's parent, otherwise null. Both casts require the concrete type to be
		/// DSPackage.
		/// </summary>
		public DSPackage DSPackage
		{
			get
			{
				if (m_storage is IDSPackage)
				{
					return (DSPackage) m_storage;
				}
				else if (m_storage is IDSDiagram)
				{
					return (DSPackage) ((IDSDiagram) m_storage).Parent;
				}
				else
				{
					return null;
				}
			}
		}

		/// <summary>
		/// Order matters here. The mark set is created first so that every loading method can add
		/// to it. Properties are loaded before nodes because loadStorableProperties may switch node
		/// loading off. postLoad runs last. Storages registered in Watchdog are skipped. The
		/// finally block releases the document and drops the marks even when loading throws, so the
		/// set exists only during a call.
		/// </summary>
		public void Load()
		{
			if (DSStorage == null)
			{
				return ;
			}
			if (Watchdog.contains(DSStorage))
			{
				return ;
			}
			// Resetting the flag makes isLoading() return true unless loadStorableProperties sets
			// it again.
			setLoading(false);
			try
			{
				// Contract: Any valid element that is loaded will be marked in
				// the hashset during the loading.
				m_postLoadElements = new Hashset();
				loadStorableProperties();
				// This is false only for a diagram storage whose file has no view element; then
				// nothing is marked, and postLoad deletes every non-storage child of the storage.
				if (isLoading())
				{
					loadDiagramNodes();
					loadElements(getViewNode());
				}
				// Runs only after loading completed, so stale children are judged against a full
				// set of marks.
				postLoad();
			}
			finally
			{
				/* Release the document if it was loaded for zero purpose... */
				releaseDocument();
				m_postLoadElements = null;
			}
		}

		/// <summary>
		/// Returns the inverse of m_isLoading, so setLoading(true) makes this false.
		/// </summary>
		internal bool isLoading()
		{
			return !m_isLoading;
		}

		///
		//Removes the elements of the storage that were not marked
		//during the loading.
		///
		private void postLoad()
		{
			// Walks the tree breadth-first from DSStorage. A non-storage child is kept when it is
			// a reference whose own Uid was marked, or when its externalized referenced uin was
			// marked. Kept children become the parents checked in the next round, and every other
			// non-storage child is deleted. Child storages are neither deleted nor descended into.
			// The loop ends when a round keeps nothing.
			bool diff = DSModelImpl.getInstance().skipEvents();
			try
			{
				//Let's clean up first
				IList children;
				IList failedChildren = new ArrayList();
				//Initialize to the elements we just parsed.
				ArrayList toClean = new ArrayList();
				toClean.Add(DSStorage);
				while (toClean.Count > 0)
				{
					foreach (IDSElement storage in toClean)
					{
						// Copies the children so that the Delete calls below run outside the
						// enumeration of the parent's collection.
						children = new ArrayList();
						//But only cleanup FileStorage elements...
						foreach (IDSElement child in ((storage is FileStorage)
							? (((FileStorage) storage).GetCachedChildElements())
							: (storage.GetChildElements())))
						{
							children.Add(child);
						}

						foreach (IDSElement child in children)
						{
							if ((child is IDSStorage) == false)
							{
								string childUid = child.Uid;
								// loadReference marks references under their own Uid, so they are
								// matched here by Uid; nodes and links are marked by their
								// externalized referenced uin.
								if (child.IsReference && m_postLoadElements.Contains(childUid))
								{
									//We failed to resolve a reference
									//we don't delete those elements, but we can't write
									//them back either.
									failedChildren.Add(child);
								}
								else if (m_postLoadElements.Contains(DSUtils.UinHelper.getExternalizedReferencedUin(child)))
								{
									failedChildren.Add(child);
								}
								else
								{
									//Stale - this element has been removed from the
									//underlying data file
									child.Delete();
								}
							}
						}
					}
					// Kept children become the next round's parents, and failedChildren is emptied
					// so it can collect the round after.
					toClean.Clear();
					toClean.AddRange(failedChildren);
					failedChildren.Clear();
				}
			}
			finally
			{
			}
		}

		/// <summary>
		/// Loads the view's properties onto the storage. When there is no view and the storage is a
		/// diagram, node loading is switched off; a package without a view keeps loading on.
		/// </summary>
		private void loadStorableProperties()
		{
			XmlNode node = getViewNode();
			if (node != null)
			{
				loadProperties(node, (IDSElement) DSStorage);
			}
			else
			{
				if (DSStorage is IDSDiagram)
				{
					setLoading(true);
				}
			}
		}

		// find the 'view' node with local scope
		private XmlNode getViewNode()
		{
			// Searches only the direct children of the first nodeSet element for the first one
			// named view and caches it in the weak reference; if none exists, null is returned and
			// the search repeats on every call.
			if (getDataNode() == null)
			{
				XmlNode view = XMLDocument.GetElementsByTagName("nodeSet")[0];
				XmlNodeList list = view.ChildNodes;
				for (int i = 0; i < list.Count; ++i)
				{
					XmlNode child = list[i];
					GlobalLog.Instance.Trace(5, "Info", "DSModel/DiagramLoader", this,
						"Loading view", "getViewNode: XmlNode={0} child.Name={1}", child, child.Name);
					if ("view".Equals(child.Name))
					{
						setDataNode(child);
						break;
					}
				}
			}
			return getDataNode();
		}

		/// <summary>
		/// Each child of the view is tried as a reference first. Any other child goes to loadLink,
		/// which acts only when the child's uin value is non-null.
		/// </summary>
		private void loadElements(XmlNode node)
		{
			if (node != null)
			{
				XmlNodeList list = node.ChildNodes;
				for (int i = 0; i < list.Count; ++i)
				{
					if (loadReference(list[i], (IDSElement) DSStorage) == false)
					{
						loadLink(list[i], (IDSElement) DSStorage, null);
					}
				}
			}
		}

		/// <summary>
		/// Sets the element's origin to the uid in the reference, except when that uid names a
		/// diagram. A diagram with a $defaultDiagram property is replaced by its owning package,
		/// using the package's unique-name uin from ModelAccess when found there and the package's
		/// Uid otherwise. Any other diagram uses its own Uid.
		/// </summary>
		private void setElementOriginUid(IDSDiagramElement diaElement, string referencedUin)
		{
			string convertedUin = UniqueNameUtil.convertOldUin(referencedUin);
			string uin = DSUtils.UinHelper.getUid(convertedUin);

			IDSElement foundElement = (IDSElement) DSModelImpl.getInstance().FindByUid(uin);

			if (foundElement is IDSDiagram)
			{
				if ((foundElement).getProperty("$defaultDiagram") != null)
				{
					//load -> no PUID, just open it.  find the package/project
					Element element = ModelAccess.getInstance().findElement(foundElement.Parent.Id);
					if (element != null)
					{
						uin = element.getUniqueName().getUin();
					}
					else
					{
						IDSPackage pkg = (IDSPackage) foundElement.Parent;
						uin = pkg.Uid;
					}
				}
				else //no $defaultDiagram
				{
					uin = foundElement.Uid;
				}
			}

			diaElement.OriginUid = uin;
		}

		/// <summary>
		/// Applies the same rule as setElementOriginUid but returns the result, and acts only when
		/// the reference's metaclass part is view; other references yield just their uid part. A
		/// diagram not yet in the model is located through its data file. If that file's loader
		/// reports a default diagram, the uid becomes a package PUIN built from the file's
		/// directory, or a project PUIN when the directory maps to an empty qualified name.
		/// </summary>
		private string getOriginUid(string referencedUin)
		{
			string convertedUin = UniqueNameUtil.convertOldUin(referencedUin);

			string uid, metaclassName;

			uid = DSUtils.UinHelper.getUid(convertedUin, out metaclassName);

			if (metaclassName == "view")
			{
				IDSDiagram foundDiagram = DSModelImpl.getInstance().FindByUid(uid) as IDSDiagram;
				if (foundDiagram != null)
				{
					if ((foundDiagram).getProperty("$defaultDiagram") != null)
					{
						//load -> no PUID, just open it.  find the package/project
						Element element = ModelAccess.getInstance().findElement(foundDiagram.Parent.Id);
						if (element != null)
						{
							uid = element.getUniqueName().getUin();
						}
						else
						{
							IDSPackage pkg = (IDSPackage) foundDiagram.Parent;
							uid = pkg.Uid;
						}
					}
					else //no $defaultDiagram
					{
						uid = foundDiagram.Uid;
					}
				}
				else
				{
					string dataFile = DSModelImpl.getInstance().FindDiagramFile(uid);
					if (dataFile == null)
					{ //not found - just return the uin given
						return uid;
					}
					string path = Path.GetDirectoryName(dataFile);
					if (path != null)
					{
						UnifiedDiagramDataLoader loader = CacheManager.getInstance().getLoaderByPath(dataFile);
						// isDefaultDiagram runs here on another loader, which may answer from the
						// raw file text without parsing it.
						if (loader != null && loader.isDefaultDiagram())
						{
							string projRelPath = null;
							bool isSrcDiagram;
							string _uid = null;
							string cqn = DSUtils.PathConversion.packagePathToQualifiedName(path, ref projRelPath, out isSrcDiagram);
							if (cqn.Length > 0)
							{
								// isSrcDiagram receives packagePathToQualifiedName's isLibrary
								// flag, so true gives "lib", as in buildProjectPUIN below.
								_uid = UniqueNameUtil.buildPackagePUIN(projRelPath, cqn, isSrcDiagram ? "lib" : "src");
							}
							else
							{
								_uid = UniqueNameUtil.buildProjectPUIN(projRelPath, isSrcDiagram);
							}
							// A null PUIN leaves the plain uid in place.
							if (_uid != null)
							{
								uid = _uid;
							}
						}
					}
				}
			}

			return uid;
		}

		/// <summary>
		/// Handles only elements named reference, and returns true for them even when their uid
		/// part is empty, so loadElements never treats them as links. An existing reference element
		/// is reused when one whose origin is this uid already sits under the same parent. For a
		/// default diagram, the owning package's references are searched too. Otherwise a new
		/// reference is created in the diagram storage. Nested reference children are loaded the
		/// same way under it, and other children are ignored.
		/// </summary>
		private bool loadReference(XmlNode node, IDSElement parent)
		{
			// Make sure this is a valid "pointer" to an external node
			if ("reference".Equals(node.Name))
			{
				string referencedUin = GetAttrValueByName(node, "referencedUin");

				string metaclassId;

				string uin = DSUtils.UinHelper.getUid(referencedUin, out metaclassId);
				if (uin != null && uin.Length > 0)
				{
					GlobalLog.Instance.Trace(5, "Info", "DSModel/DiagramLoader", this,
						"LoadReference", "LoadingReference: uid={0}", uin);
					IDSDiagramElement refNode = null;

					//grab all old-style references...
					ArrayList currentUINs = new ArrayList();
					foreach (string referenceUID in DSModelImpl.getInstance().FindReferencesByOrigin(uin))
					{
						currentUINs.Add(referenceUID);
					}

					IDSDiagram foundDiagram = DesignModelAccess.Model.FindByUid(uin) as IDSDiagram;
					// Here the property must equal TrueString, whereas isDefaultDiagram only
					// checks that the property is present.
					if (foundDiagram != null && foundDiagram.getProperty("$defaultDiagram") == Boolean.TrueString)
					{
						//add the uids of diagrams referenced by the owning package
						IDSElement packageOwner = foundDiagram.Parent;

						foreach (string referenceUID in DSModelImpl.getInstance().FindReferencesByOrigin(packageOwner.Uid))
						{
							currentUINs.Add(referenceUID);
						}
					}

					//reference the diagram if there's an old-style reference to it...             
					foreach (string referenceUid in currentUINs)
					{
						IDSDiagramElement referencedElement = DSModelImpl.getInstance().FindByUid(referenceUid) as IDSDiagramElement;
						if (referencedElement != null)
						{
							if (referencedElement.Parent == parent)
							{
								refNode = referencedElement;
								break;
							}
						}
					}

					if (refNode != null)
					{
						((DSDiagramElement) refNode).ClearProperties();
						DSModelImpl.getInstance().registerChanged(refNode, false);
					}
					string originUid = getOriginUid(referencedUin);
					if (refNode == null)
					{
						// Creating a reference requires DSStorage to be an IDSDiagram; the cast
						// throws otherwise.
						refNode = ((IDSDiagram) DSStorage).CreateReference(parent, null, originUid, metaclassId);
					}
					else
					{
						refNode.OriginUid = originUid;
					}
					string rebuildUid = refNode.Uid;
					// Marked by its own Uid, which is how postLoad matches references.
					m_postLoadElements.Add(rebuildUid);
					loadProperties(node, (IDSElement) refNode);
					XmlNodeList kids = node.ChildNodes;
					for (int i = 0; i < kids.Count; ++i)
					{
						loadReference(kids[i], refNode);
					}
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Records the file version on the FileStorage: 1.0 or 1.1 are stored as given, a missing
		/// attribute counts as 1.0, and any other value stores nothing. Top-level node and link
		/// children are then loaded in document order, and each new node is placed after the
		/// previously returned one.
		/// </summary>
		private void loadDiagramNodes()
		{
			XmlNode node = XMLDocument.GetElementsByTagName("nodeSet")[0];
			if (node != null)
			{
				bool versionFound = false;
				foreach (XmlAttribute attr in node.Attributes)
				{
					string name = attr.Name;
					if (name == "version")
					{
						switch (attr.Value)
						{
							case "1.0":
							case "1.1":
								((FileStorage) DSStorage).setLoadedVersion(attr.Value);
								break;
							default:
								break;
						}
						versionFound = true;
					}
				}
				if (!versionFound)
				{
					((FileStorage) DSStorage).setLoadedVersion("1.0");
				}
				
				XmlNodeList list = node.ChildNodes;
				GlobalLog.Instance.Trace(5, "Info", "DSModel/DiagramLoader", this,
					"LoadDiagramNodes", "LoadDiagramNodes: got {0} child nodes from nodeset", list.Count);
				IDSDiagramElement lastNode = null;
				// At this level lastNode takes loadNode's result even when it is null, for example
				// for a node without uin, so the next node starts a new sequence. The nested loop
				// in loadNode keeps the last non-null result instead.
				for (int i = 0; i < list.Count; ++i)
				{
					if ("node".Equals(list[i].Name))
					{
						lastNode = loadNode(list[i], (IDSElement) DSStorage, lastNode);
					}
					else if ("link".Equals(list[i].Name))
					{
						loadLink(list[i], (IDSElement) DSStorage, null);
					}
				}
			}
		}

		///
		//This function initializes a modeled node and its children
		///
		private IDSDiagramElement loadNode(XmlNode node, IDSElement parent, IDSDiagramElement lastNode)
		{
			// Link children are forwarded to loadLink, and elements named node need a uin. An
			// element already in the model with that uid is reused, with its properties cleared,
			// only if it has the same parent and belongs to DSPackage. Otherwise it is deleted and
			// created again under GetEffectiveParent. Its externalized uin is marked before its
			// properties and children load. Elements with other names return null.
			IDSDiagramElement element = null;
			if (node.Name.Equals("link"))
			{
				return loadLink(node, parent, null);
			}
			if (node.Name.Equals("node"))
			{
				String uid = GetAttrValueByName(node, "uin");
				if (uid != null)
				{
					BaseNodeInfo nodeInfo = getNodeInfo(node);
					element = DesignModelAccess.Model.FindByUid(uid) as IDSDiagramElement;

					if (element != null)
					{
						if (element.Parent == parent && element.Storage == DSPackage)
						{
							// clear existing properties...
							((DSDiagramElement) element).ClearProperties();
						}
						else
						{
							//an element with this uid is under a different storage
							element.Delete();
							element = null;
						}
					}

					if (element == null)
					{
						IDSElement realParent = GetEffectiveParent(parent, nodeInfo.metaclass);

						// Only a node created with no preceding sibling gets bInsert true.
						bool bInsert = (lastNode == null);

						element = DSPackage.CreateNode(realParent, uid, lastNode, bInsert);
					}
					// postLoad checks nodes by this externalized form.
					m_postLoadElements.Add(DSUtils.UinHelper.getExternalizedReferencedUin(element));
					loadProperties(node, (IDSElement) element);
					XmlNodeList kids = node.ChildNodes;
					IDSDiagramElement lastProcessed = null;
					for (int i = 0; i < kids.Count; ++i)
					{
						IDSDiagramElement pnResult = loadNode(kids[i], element, lastProcessed);
						if (pnResult != null)
						{
							lastProcessed = pnResult;
						}
					}
				}
			}
			return element;
		}

		///
		//Picks the parent under which a new node is created
		///
		protected virtual IDSElement GetEffectiveParent(IDSElement defaultParent, string metaclass)
		{
			// Nodes of a diagram whose $metaclass is Interaction Diagram go under the shared
			// interaction container. Nodes of other diagrams go under the diagram's parent, and
			// nodes nested in an element stay under that element. Subclasses may override this.
			IDSElement lParent = null;
			if (defaultParent is IDSDiagram &&
				(defaultParent as IDSDiagram).getProperty("$metaclass") == "Interaction Diagram")
			{
				lParent = getInteractionContainer(defaultParent as IDSDiagram);
			}
			else
			{
				lParent = (defaultParent is IDSDiagram) ? (defaultParent.Parent) : defaultParent;
			}
			return lParent;
		}

		/// <summary>
		/// Looks for the diagram's first child link whose $metaclass is Interaction Container Link
		/// and uses the element its destination names. If that element no longer exists, the link
		/// is deleted. If no container results, a new container node is created in DSPackage with a
		/// new link from the diagram to it, and the link is marked so postLoad keeps it. The result
		/// is cached until reset.
		/// </summary>
		private IDSElement getInteractionContainer(IDSDiagram diagram)
		{
			if (m_interactionDummyContainer == null)
			{
				IDSDiagramElement link = null;
				foreach (IDSDiagramElement child in diagram.GetChildElements())
				{
					if (child.IsLink)
					{
						string metaclass = (child as IDSDiagramElement).getProperty("$metaclass");
						if (metaclass == "Interaction Container Link")
						{
							link = child;
							break;
						}
					}
				}
				if (link != null)
				{
					string destination = link.getDestination();
					m_interactionDummyContainer = DSModelImpl.getInstance().FindByUid(destination);
					if (m_interactionDummyContainer == null)
					{
						link.Delete();
						link = null;
					}
				}
				if (m_interactionDummyContainer == null)
				{
					m_interactionDummyContainer = DSPackage.CreateNode("Interaction Container", DSPackage);
					link = ((IDSStorage) diagram).CreateLink("Interaction Container Link", diagram);
					link.setSource(diagram.Uid);
					link.setDestination(m_interactionDummyContainer.Uid);
					m_postLoadElements.Add(DSUtils.UinHelper.getExternalizedReferencedUin(link));
				}
			}
			return m_interactionDummyContainer;
		}

		/// <summary>
		/// As in loadNode, an existing element is reused only under the same parent, here when its
		/// storage is DSPackage or DSStorage. New links under a DSDiagram are created by the
		/// storage, and others by the package. Participant children set the ends: Client gives the
		/// source uid, and Supplier gives the destination uid and, through the out value of
		/// UinHelper.getUid, the destination diagram. Any other child is loaded by loadNode under
		/// this link. The link is marked after its children.
		/// </summary>
		private IDSDiagramElement loadLink(XmlNode node, IDSElement parent, IDSDiagramElement aboveNode)
		{
			IDSDiagramElement element = null;
			string uid = GetAttrValueByName(node, "uin");
			if (uid != null)
			{
				BaseNodeInfo nodeInfo = getNodeInfo(node);
				element = DesignModelAccess.Model.FindByUid(uid) as IDSDiagramElement;

				if (element != null)
				{
					if (element.Parent == parent
						&& (element.Storage == DSPackage || element.Storage == DSStorage))
					{
						// clear existing properties...
						((DSDiagramElement) element).ClearProperties();
					}
					else
					{
						element.Delete();
						element = null;
					}
				}

				if (element == null)
				{
					if (parent is DSDiagram)
					{
						element = DSStorage.CreateLink(parent, uid);
					}
					else
					{
						element = DSPackage.CreateLink(parent, uid);
					}
				}
				loadProperties(node, (IDSElement) element);
				// Deal with internal or external from-end and to-end info.
				XmlNodeList kids = node.ChildNodes;
				// Runs i from 0 to Count-1, and continue skips the loadNode call for participants.
				for (int i = -1; ++i < kids.Count; )
				{
					XmlNode child = kids[i];
					if ("participant".Equals(child.Name))
					{
						string role = GetAttrValueByName(child, "role");
						string referencedUin = GetAttrValueByName(child, "referencedUin");

						referencedUin = UniqueNameUtil.convertOldUin(referencedUin);

						string diagramId = null;
						switch (role)
						{
							case "Client":
								element.setSource(DSUtils.UinHelper.getUid(referencedUin));
								break;
							case "Supplier":
								element.setDestination(DSUtils.UinHelper.getUid(referencedUin, out diagramId));

								// the destination link keeps its destination diagram
								((DSDiagramElement) element).setDestinationDiagram(diagramId);
								break;
							default:
								break;
						}
						continue;
					}
					loadNode(child, (IDSElement) element, null);
				}
				m_postLoadElements.Add(DSUtils.UinHelper.getExternalizedReferencedUin(element));
			}
			return element;
		}

		///
		//<property name="$defaultDiagram" value="true"/>
		///
		private void loadProperties(XmlNode node, IDSElement element)
		{
			// Link geometry arrives as separate bendpoints, sourceAnchor and targetAnchor
			// properties, each possibly with an add-on prefix; these are gathered per prefix in
			// the three tables and merged after the loop. All other properties pass through
			// PropertyTranslator, which returns name/value pairs.
			Hashtable bends = null;
			Hashtable arrow1s = null;
			Hashtable arrow2s = null;
			// We need to suspend the various change and element listeners
			DSModelImpl.getInstance().eventSuspendEnter();
			try
			{
				XmlNodeList list = node.ChildNodes;
				for (int i = 0; i < list.Count; ++i)
				{
					if ("property".Equals(list[i].Name))
					{
						String name = GetAttrValueByName(list[i], "name");
						String value = GetAttrValueByName(list[i], "value");

						string[] tokens = PositionsTranslator.splitPrefixedExternalPropertyName(name);
						string addonPrefix = "";
						// A name without a prefix is stored under the empty-string key.
						if (tokens[0] != null)
						{
							addonPrefix = tokens[0];
						}
						string stripName = tokens[1];

						if ("bendpoints".Equals(stripName))
						{
							createHashTablesIfNecessary(ref bends, ref arrow1s, ref arrow2s);
							bends[addonPrefix] = value;
						}
						else if ("sourceAnchor".Equals(stripName))
						{
							createHashTablesIfNecessary(ref bends, ref arrow1s, ref arrow2s);
							arrow1s[addonPrefix] = value;
						}
						else if ("targetAnchor".Equals(stripName))
						{
							createHashTablesIfNecessary(ref bends, ref arrow1s, ref arrow2s);
							arrow2s[addonPrefix] = value;
						}
						else
						{
							if (name != null && value != null)
							{
								string[] props = PropertyTranslator.internalizeProperty(name, value, element);
								// An odd-length result is ignored entirely. For an even one, pairs
								// are applied in order, so [a, 1, b, 2] adds a=1 and then b=2,
								// each only if canAddProperty allows it.
								if (props.Length % 2 == 0)
								{
									for (int j = 0; j < props.Length; j += 2)
									{
										if ((element is IDSDiagram) && (props[j] == "$name")) continue;	// diagram name is already set
										if (element.canAddProperty(props[j], props[j + 1]))
										{
											element.addProperty(props[j], props[j + 1]);
										}
									}
								}
							}
						}
					}
				}
				if (bends != null)
				{
					// The three tables are always created together, so checking bends covers all
					// of them.
					if (bends.Keys.Count > 0 || arrow1s.Keys.Count > 0 || arrow2s.Keys.Count > 0)
					{
						//ok, now let's try to merge them all together
						foreach (string str in arrow1s.Keys)
						{
							LinkPositions pn = LinkPositions.parseSelenaPositions(
								(arrow1s[str] as string), (arrow2s[str] as string), (bends[str] as string), str);
							element.setProperty(pn.getPrefixedPropertyName("LinkPoints"), pn.getNativeString());
						}
					}
				}
			}
			finally
			{
				DSModelImpl.getInstance().eventSuspendLeave();
			}
		}

		/// <summary>
		/// Allocates each table on first use, so elements without link geometry allocate nothing.
		/// </summary>
		private void createHashTablesIfNecessary(ref Hashtable bends, ref Hashtable arrow1s, ref Hashtable arrow2s)
		{
			if (bends == null)
			{
				bends = new Hashtable();
			}
			if (arrow1s == null)
			{
				arrow1s = new Hashtable();
			}
			if (arrow2s == null)
			{
				arrow2s = new Hashtable();
			}
		}

		///
		//Given a node, extracts a few interesting properties...
		///
		private BaseNodeInfo getNodeInfo(XmlNode node)
		{
			// A later property with the same name overwrites an earlier one, and $imported sets
			// isShortcut whatever its value.
			BaseNodeInfo rv = new BaseNodeInfo();
			rv.isShortcut = false;

			XmlNodeList kids = node.ChildNodes;
			for (int i = -1; ++i < kids.Count; )
			{
				if ("property".Equals(kids[i].Name))
				{
					String name = GetAttrValueByName(kids[i], "name");
					String value = GetAttrValueByName(kids[i], "value");

					if ("$metaclass".Equals(name))
					{
						rv.metaclass = value;
					}
					else if ("$name".Equals(name))
					{
						rv.name = value;
					}
					else if ("$imported".Equals(name))
					{
						rv.isShortcut = true;
					}
				}
			}
			return rv;
		}

		private void setLoading(bool val)
		{
			m_isLoading = val;
		}

		// weak ref syntactic sugars
		private XmlNode getDataNode()
		{
			// IsAlive is false both when the node was collected and when the target was set to
			// null, so either case reads as no cached node.
			if (m_refDataNode.IsAlive)
			{
				return (XmlNode) m_refDataNode.Target;
			}
			else
			{
				return null;
			}
		}

		/// <summary>
		/// Passing null clears the cache, as reset does.
		/// </summary>
		private void setDataNode(XmlNode node)
		{
			m_refDataNode.Target = node;
		}
	};
}

/*
 * Exports a project's model to an XML tree of Schema nodes and saves it to a file. export creates
 * the root Schema.Model and calls PopulateNode, which walks child entities and owned diagrams.
 * addChildNode and findOrCreateNode turn each entity into a package, classifier, method, field,
 * diagram or design element, and the create methods then attach properties, links, hyperlinks,
 * template data and uses. Node creation goes through the processedModelEntities map, so an entity
 * reached again through a diagram, link or hyperlink resolves to its existing node, and an entity
 * whose parent is not yet exported builds that parent chain first. The uses map, keyed by element
 * ID, collects the nodes that refer to each class and is attached to classifiers as they are
 * built.
 */
using System;
using System.Diagnostics;
using System.Collections;

using Elrevia.Together.InternalAPI.Util;

using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.HyperLinks;

using Elrevia.Together.OpenAPI3.Config;
using Elrevia.Together.OpenAPI3.Inspector;

using Elrevia.Together.XMLExport;
using Elrevia.Together.XMLExport.Schema;
using Elrevia.Together.XMLExport.Schema.Dom;
using Elrevia.Together.XMLExport.Schema.Types;
using Elrevia.Together.XMLExport.Schema.BaseTypes;

using Link = Elrevia.Together.OpenAPI3.Model.Elements.Link;
using Property = Elrevia.Together.OpenAPI3.Model.Elements.Property;

namespace Elrevia.Together.XMLExport
{		
	using Diagram = Elrevia.Together.XMLExport.Schema.Diagram;

	/// <summary>
	/// Holds the state of one export run: the create and find methods rely on model and
	/// processedModelEntities, which export sets up and releases.
	/// </summary>
	public class ModelExporter
	{	
		// Parent project
		private Entity modelProject;
		
		// Entity under which export should take place
		private Entity modelroot;

		// XML document
		private Schema.Model model;

		// Schema file name
		static private readonly string GENHTML_XSD = "genhtml.xsd";

		// List of ignored property names
		private ArrayList unsupports;

		// Memory list for the properties, which is in ignored properties list
		private ArrayList unsupportsprop;

		// This property defines the model language
		static private string modelLanguage;
		
		// Hashtable of (modelEntity,XMLNode) pairs. This hashtable member is used
		// for speeding up the duplicate export of an modelEntity.
		// If an modelEntity has already been exported, then the corresponding export node
		// will be found in this hashtable.
		private Hashtable processedModelEntities;

		// hashmap of (export,uses) pairs. "Uses" are the places where an model class element is used by.
		private Hashtable uses;
		
		/// <summary>
		/// Decides through isSatisfy which entities and diagrams are exported; an entity it rejects
		/// gets no node, and lookups for it return null.
		/// </summary>
		private ModelExportOptions options;
		
		/// <summary>
		/// Tells registered ExportListener objects about the start of an export, each populated
		/// entity, and the stop.
		/// </summary>
		private ExportNotificator notificator;
		
		/**
		 * Creates a ModelExporter.
		 * @param entity an anchor IModelElement within a model. All model elements below this anchor will be exported.
		 * @param options the export options.
		 */
		public ModelExporter(Entity entity, ModelExportOptions options) 
		{
			// The anchor is used only to locate the project; export populates from modelProject,
			// not from this entity.
			this.modelroot = entity;
			
			// A project anchor is used as it is; any other anchor is replaced by its enclosing
			// Project for naming, language and population.
			if (ModelUtil.isProject(this.modelroot))
			{
				this.modelProject = this.modelroot;
			}
			else 
			{
				this.modelProject = ModelSearchHelper.FindParentByMetaclass(this.modelroot, "Project");
			}
			// modelLanguage is static, so this overwrites the value for every instance;
			// getLanguage and the language checks in createMethod and addDelegateProperties all
			// read the value from the most recently constructed exporter.
			modelLanguage = modelProject.getPropertyValue(XMLPropertySet.LANGUAGE);
			
			this.options = options;
			// Entity-to-node map: keys are Entity objects, values are the XML nodes made for them;
			// Hashtable.Add throws on a duplicate key, so inserts go through addNode after isAdded
			// checks.
			this.processedModelEntities = new Hashtable();
			// Keyed by the used element's model ID string, each value a Uses object; whichever of
			// addUse or addUses runs first for an ID creates the entry.
			this.uses = new Hashtable();

			// The blacklist is copied into an ArrayList so isIgnoreProperty can use Contains,
			// which compares exactly and case-sensitively.
			this.unsupports = new ArrayList();
			for (int i = 0; i < IGNORED_PROPERTIES.Length ; i++)
			{
				string ignoredItem = IGNORED_PROPERTIES[i];
				unsupports.Add(ignoredItem);
			}

			this.unsupportsprop = new ArrayList();
			for (int i = 0; i < IGNORED_PROPERTIES_NAME.Length; i++)
			{
				string ip = IGNORED_PROPERTIES_NAME[i];
				unsupportsprop.Add(ip);
			}
			
			this.notificator = new ExportNotificator();			
		}
		
		/**
		 * Creates a ModelExporter.
		 * @param model parameter anchor to export from.
		 */
		public ModelExporter(Entity model)
			: this(model, new ModelExportOptions(model))
		{	  
		}
		
		/**
		 * Returns the model languages.
		 */
		static public string getLanguage() 
		{
			// Returns the static value set by the last constructor run, which is not necessarily
			// the project of the exporter being used.
			return modelLanguage;	
		}

		/**
		 * Starts exporting the XML model.
		 * @param file the XMLCommon file the document will be saved to
		 */
		public void export(string file) 
		{
			// The optimizer session named xmlExport is started before any work and always finished
			// in the finally block under the same name.
			IModelResourceOptimizer modelResourceOptimizer = ModelAccess.getInstance().getOptimizer();
			modelResourceOptimizer.Start("xmlExport");
			try 
			{
				// Millisecond timestamp derived from ticks; it is used only for the timing
				// messages.
				long start = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
				Tracer.info("Start exporting model...", this);
				
				// Listeners hear startExport before the DOM is initialised; stopExport is only
				// reached after the file saves, so an exception while saving skips it while the
				// finally block still runs.
				notificator.startExport();
			
				// init the DOM parser
				XMLDocument.init();
				// The root node must exist before PopulateNode, because findOrCreateNode returns
				// it for Model and Project entities and addTemplateInstantiation appends to it.
				model = new Schema.Model();
			
				// Both the name and the ID of the root are the project's name.
				model.setName(new XSString(ModelUtil.name(modelProject)));
				model.setId(new XSString(ModelUtil.name(modelProject))); 
				model.setLanguage(new XSString(modelLanguage));            
			
				try 
				{
					// Population starts at the project, not at modelroot; false means no
					// activation is being flattened, so ordinary links are left to
					// addXMLEntityLinks.
					this.PopulateNode(model, modelProject, false);
				}
				catch(Exception ex) 
				{
					// Any exception stops population early but is only logged, so the file is
					// still written with the nodes built up to that point.
					Tracer.error("Exception exporting model to XML: " + ex.Message + " " + ex.StackTrace, this);
				}
			
				XMLDocument doc = new XMLDocument();

				// Without an explicit path, the file goes into the plugin Config directory, named
				// after the project's NAME property plus .xml and joined with a backslash.
				if (file == null) 
				{
					IPluginConfig pluginConfig = PluginConfigAccess.getInstance();
					file = pluginConfig.getDirectory(PluginConfigDirectory.Config) + "\\" + modelProject.getPropertyValue(XMLPropertySet.NAME) + ".xml";
				}

				Tracer.info("Export completed in " + (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - start) + "ms.", this);
				Tracer.info("Writing model to " + file + "...", this);
				
				{	 // Profiling saving                    
					start = DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
					doc.save(file);
					Tracer.info("File saved in " + (DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond - start) + "ms.", this);
				
					notificator.stopExport();
				}
			} 
			finally 
			{
				// Releases the entity-to-node map at the end of the run; nothing in this class
				// creates it again, so the map only exists for the first export of an instance.
				if (processedModelEntities != null) 
				{
					processedModelEntities.Clear();
					processedModelEntities = null;
				}
				modelResourceOptimizer.Finish("xmlExport");
				// Frees the DOM set up by XMLDocument.init, whether the export succeeded or not.
				XMLDocument.free();			
			}
		}
		
		
		/// <summary>
		/// Listeners are held by the notificator; register before calling export to receive
		/// startExport.
		/// </summary>
		public void addExportListener(ExportListener listener) 
		{
			notificator.addListener(listener);		
		}
		
		public void removeExportListener(ExportListener listener) 
		{
			notificator.removeListener(listener);
		}

		/**
		 * Recursive Export of Children of the 'parent' DOM node.
		 * @param xmlParent an model with an XMLCommon DOM node
		 */
		private void PopulateNode(XMLNode xmlNode, Entity modelEntity, bool bIgnoreTrave) 
		{			
			// Every entity passed in, activations and diagrams included, is reported to listeners.
			notificator.exportEntity(modelEntity);

			// A diagram entity becomes a diagram node with its references; its child entities are
			// not walked.
			if (ModelUtil.isDiagram(modelEntity)) 
			{
				traverseDiagram(xmlNode, modelEntity);
			} 
			else 
			{
				// Diagrams owned by the entity are exported before its children, so elements
				// placed on them are created in their packages through processReference first.
				processDiagrams(xmlNode, modelEntity);

				// Child iterator
				EntityEnumeration childlist = modelEntity.childEntities();
				while (childlist.hasMoreElements()) 
				{
					Entity modelChildEntity = (Entity)childlist.next();

					// Special entities get neither a node nor a link.
					if (ModelUtil.isSpecial(modelChildEntity )) continue;

					// activations should not appear at all.
					if (ModelUtil.isActivation(modelChildEntity)) 
					{
						// An activation adds no node of its own: its children are exported into
						// the same xmlNode, and the true flag lets links among them be attached
						// here.
						this.PopulateNode(xmlNode, modelChildEntity, true);
					} 
					else if (ModelUtil.isLink(modelChildEntity)) 
					{
						// We should generate these in a second pass, possibly, because
						// the DOM node holding node might not have been generated.          
						if (bIgnoreTrave && xmlNode is XMLEntity) 
						{
							// Reached only inside an activation and only for entity nodes; links
							// met elsewhere are attached by addXMLEntityLinks when their owner is
							// created.
							Schema.Link xmlLink = createLink(modelChildEntity);
							Entity destination = ((Link)modelChildEntity).Destination as Entity;
							// The link target may itself be an activation, so the loop climbs to
							// the first non-activation ancestor, or null, and links to that
							// element.
							while (destination != null && ModelUtil.isActivation(destination)) 
							{
								destination =  destination.getParent();
							}                         
							// A null parent lets findOrCreateNode build the target's own parent
							// chain; a target that is rejected or cannot be placed leaves the link
							// out.
							XMLNode nodeDest = this.findOrCreateNode(null, destination);							
							if (nodeDest != null) 
							{
								// getId gets a null destination here, so for an instantiation link
								// addTemplateInstantiation returns null and the target node's ID
								// is used; a link to a class exported with ID C1 gets idref C1.
								xmlLink.setIdref(new XSString(getId(modelChildEntity, null, nodeDest)));
								((XMLEntity)xmlNode).addLink(xmlLink);
							}
						}
					} 
					else 
					{
						// Every other child is created under xmlNode; findOrCreateNode returns the
						// existing node if the entity was already exported through a diagram or
						// link.
						this.findOrCreateNode(xmlNode, modelChildEntity);
					}
				}
			}
		}
		
		protected void traverseDiagram(XMLNode node, Entity modelEntity) 
		{
			// Only a package can own a diagram node; under any other parent the diagram is left
			// out without a message.
			if (node is Schema.Package) 
			{
				Diagram diagram = createDiagram((ReferenceCollection)modelEntity);
				((Schema.Package)node).addDiagram(diagram);
				// Registered before its references are walked, so a reference back to this diagram
				// resolves to the same node.
				addNode(modelEntity, diagram);

				ReferenceEnumeration refs = ((ReferenceCollection)modelEntity).references();
				while (refs.hasMoreElements()) 
				{
					Reference reference = (Reference) refs.next();
					Entity entity = reference.getEntity();
					// Links and special entities on a standalone diagram are skipped entirely,
					// unlike in processReference.
					if (!ModelUtil.isLink(entity) && !ModelUtil.isSpecial(entity)) 
					{
						DiagramReference diagramElementRef = createDiagramReference(reference);
						diagram.addDiagramReference(diagramElementRef);

						// With a diagram as parent, addChildNode puts classifiers, packages and
						// design elements into their containing package node, and the reference
						// points at them only by ID; true also exports their children.
						XMLNode diagramChild = addChildNode(diagram, entity, true);
						if (diagramChild != null) 
						{
							// Set only when the element was exported; a rejected element leaves a
							// reference with no element and no metaclass.
							diagramElementRef.setElement(diagramChild.getId());
							// Classifiers use the type chosen in createClassifier as metaclass;
							// every other element uses the entity's own metaclass.
							if (diagramChild is Schema.Classifier) 
							{
								string xmlMetaclass = ((Schema.Classifier) diagramChild).getType().asString();
								diagramElementRef.setMetaclass(new ElementMetaclass(xmlMetaclass));
							} 
							else 
							{
								diagramElementRef.setMetaclass(new ElementMetaclass(entity));
							}
						}
					}
				}
			}      
		}

		protected void processDiagrams(XMLNode node, Entity modelEntity) 
		{
			try 
			{
				if (node is Schema.Package) 
				{					
					// Diagrams are added to a package only once: if it already holds any diagram,
					// from an earlier call or from traverseDiagram, this call only logs.
					if (((Schema.Package) node).getDiagramCount() == 0) 
					{
						ReferenceCollectionEnumeration refColList = ((Entity)modelEntity).childReferenceCollections();
						while (refColList.hasMoreElements()) 
						{
							ReferenceCollection referenceColl = (ReferenceCollection)refColList.next();
							// Collections the options reject are skipped together with all their
							// references.
							if (this.options.isSatisfy(referenceColl)) 
							{
								Diagram diagram = null;
								// A diagram already created, for example by addChildNode when it
								// appeared as a child, is reused instead of being added to the
								// package again; the cast expects the mapped node to be a Diagram.
								if (isAdded(referenceColl)) 
								{
									diagram = (Diagram)getNode(referenceColl);
								}
								else 
								{
									diagram = createDiagram(referenceColl);
									((Schema.Package) node).addDiagram(diagram);
									addNode(referenceColl, diagram); 
								}
								ReferenceEnumeration refList = referenceColl.references();
								while (refList.hasMoreElements()) 
								{
									Reference reference = (Reference)refList.next();
									// A reference to the entity that owns the collection is
									// skipped, so a package's own diagram does not list the
									// package as an element.
									if (reference.getEntity() != referenceColl.getEntity()) 
									{
										processReference(diagram, (Reference)reference);
									}
								}
							
							}
						} //end while
					} 
					else 
					{
						Tracer.info("diagrams already added to package " + ((Schema.Package) node).getName().asString(), this);
					}
				} 
			}
			catch(Exception ex)
			{
				// A failure abandons the remaining collections of this package but not the
				// caller's walk over the children.
				Tracer.error("ProcessDiagrams " + ex.Message + " : " + ex.StackTrace, this);
			}	   
		}
		
		protected void processReference(XMLNode parentDiagram, Reference reference) 
		{
			try 
			{
				Entity modelEntity = reference.getEntity();
				
				// Members are exported through their classifier and special entities not at all,
				// so these references produce no diagram entry.
				if (ModelUtil.isMethod(modelEntity) || (ModelUtil.isAttribute(modelEntity)) || (ModelUtil.isSpecial(modelEntity)))
				{
					return;
				}

				if (!ModelUtil.isLink(modelEntity)) 
				{
					DiagramReference diagramElementRef = null;
					XMLNode r, n;
					string metaclass;
					// An activation gets no reference of its own; its nested references are
					// attached to parentDiagram instead, flattening it.
					if (!ModelUtil.isActivation(modelEntity)) 
					{
						diagramElementRef= createDiagramReference(reference);
						// The new reference is attached only to a Diagram or DiagramReference
						// parent, so nesting in the output follows the nesting of references on
						// the diagram.
						if (parentDiagram is Diagram) 
						{
							((Diagram)parentDiagram).addDiagramReference(diagramElementRef);
						} 
						else if(parentDiagram is DiagramReference)
						{
							((DiagramReference)parentDiagram).addDiagramReference(diagramElementRef);
						}

						r = parentDiagram;
						// true also exports the element's children; null means the options
						// rejected it, and its nested references are then dropped as well.
						n = addChildNode(r, modelEntity, true);
						if(n == null) 
						{                      
							return;
						}
						diagramElementRef.setElement(n.getId());
						if (n is Schema.Classifier) 
						{
							metaclass = ((Schema.Classifier) n).getType().asString();
							diagramElementRef.setMetaclass(new ElementMetaclass(metaclass));
						} 
						else 
						{
							diagramElementRef.setMetaclass(new ElementMetaclass(modelEntity));
						}
					}
					ReferenceEnumeration refList = reference.references();
					while (refList.hasMoreElements()) 
					{						
						Reference diagramElement = (Reference)refList.next();						
						// Inside a package reference only classifier references are followed; for
						// any other element every nested reference is processed recursively.
						if (!ModelUtil.isPackage(modelEntity) || ModelUtil.isClassifier(diagramElement.getEntity())) 
						{						
							// Nested references hang off this element's reference, or off the
							// original parent when this was an activation and no reference was
							// made.
							processReference(diagramElementRef == null ? parentDiagram : diagramElementRef, diagramElement);
						} 
					}
				} 
				else 
				{                                   
					// Links to special elements get no diagram entry.
					if (ModelUtil.isSpecial(((Link)modelEntity).Destination)) return;

					DiagramReference diagramElementRef = createDiagramReference(reference);
					// For links the element attribute is the link's own model ID, not a node ID,
					// because links are not entered in the entity map.
					diagramElementRef.setElement(new XSString(ModelUtil.getID(modelEntity)));
					diagramElementRef.setMetaclass(new ElementMetaclass(modelEntity));

					if (parentDiagram is Diagram) 
					{
						((Diagram)parentDiagram).addDiagramReference(diagramElementRef);
					} 
					else if (parentDiagram is DiagramReference) 
					{
						((DiagramReference)parentDiagram).addDiagramReference(diagramElementRef);
					}

					// Message links on collaboration-style views, detected by the @ViewType value
					// or the communication diagram metaclass, are additionally placed as child
					// nodes of their owner.
					if ("SD20_Message".Equals(modelEntity.getUniqueName().getMetaclass()) || "Message Link".Equals(modelEntity.getUniqueName().getMetaclass()))
					{
						ReferenceCollection referencecollection = ModelSearchHelper.FindParentDiagram(reference);
						if ((referencecollection.hasProperty("@ViewType") && "Collaboration".Equals(referencecollection.getPropertyValue("@ViewType"))) || "CommunicationDiagram20".Equals(referencecollection.getUniqueName().getMetaclass()))
						{
							// The owner of the message is resolved to its node, creating that
							// node's ancestors when needed.
							Entity collab = modelEntity.getParent();

							//这里的是角色
							XMLNode node = findOrCreateNode(null, collab);
							if (node != null)
							{
								//已经在前面加的模型树上添加了所有的节点
								XMLNode n1 = addChildNode(node, modelEntity, false);
								// If no node can be made for the message, the return also skips
								// the owner's links; otherwise every link child of the owner is
								// added as a Schema.Link, once for each message processed.
								if (n1 == null)
								{
									return;
								}
							
								//设置所有角色上连线
								addXMLEntityLinks( (XMLEntity)node, collab);
							}
						}
					}
				}
			} 
			catch (Exception ex) 
			{
				// An error is logged and skips only this reference and its nested references;
				// siblings continue in the caller's loop.
				Tracer.error(ex, this);
			}
		}

		/**
		 * Adds a new XMLCommon DOM node to the parentNode
		 * @param parentNode the parent XMLCommon DOM node
		 * @param modelEntity the possibly null parent modelEntity
		 * @param traverse whether children should be traversed
		 */
		protected XMLNode addChildNode(XMLNode parentNode, Entity modelEntity, bool traverse) 
		{	 
			// An entity already exported returns its existing node, even if that node sits under a
			// different parent than parentNode.
			if (isAdded(modelEntity)) 
			{
				return getNode(modelEntity);
			}

			// Rejected entities get no node; callers treat null as leaving the element out.
			if (!options.isSatisfy(modelEntity)) 
			{
				return null;
			}

			XMLNode childNode = null;

			// The node made depends on both the parent's XML type and the entity kind; any
			// combination not listed leaves childNode null, so nothing is added or registered.
			if (parentNode is Schema.Package) 
			{
				if (ModelUtil.isPackage(modelEntity)) 
				{
					childNode = createPackage(modelEntity);
					((Schema.Package) parentNode).addPackage((Schema.Package) childNode);
				} 
				else if (ModelUtil.isClassifier(modelEntity)) 
				{
					childNode = createClassifier(modelEntity);
					((Schema.Package) parentNode).addClassifier((Schema.Classifier) childNode);
				} 
				else if (ModelUtil.isDiagram(modelEntity)) 
				{
					childNode= createDiagram((ReferenceCollection)modelEntity);
					((Schema.Package) parentNode).addDiagram((Diagram)childNode);
				} 
				else if (ModelUtil.isDesignElement(modelEntity)) 
				{
					childNode = createDesignElement(modelEntity);
					((Schema.Package) parentNode).addDesignElement((DesignElement)childNode);
				}
			} 
			else if (parentNode is Schema.Classifier) 
			{
				if (ModelUtil.isClassifier(modelEntity)) 
				{
					childNode = createClassifier(modelEntity);
					((Schema.Classifier) parentNode).addClassifier((Schema.Classifier)childNode);
				} 
				else if (ModelUtil.isMethod(modelEntity)) 
				{
					childNode = createMethod(modelEntity);
					((Schema.Classifier) parentNode).addMethod((Schema.Method)childNode);
				} 
				else if (ModelUtil.isAttribute(modelEntity)) 
				{
					childNode = createField(modelEntity);
					((Schema.Classifier) parentNode).addField((Schema.Field)childNode);
				}
			} 
			else if (parentNode is Schema.Diagram) 
			{
				// Diagram parents never receive element nodes: each element goes into the node of
				// its containing package, found or created on demand, and the diagram keeps only
				// references.
				if (ModelUtil.isDesignElement(modelEntity)) 
				{
					// Failures while locating or casting the package node are logged instead of
					// propagated.
					try 
					{
						Entity parentPkg = ModelUtil.getContainingPackage(modelEntity);
						Schema.Package pkg = (Schema.Package) findOrCreateNode(null, parentPkg);

						childNode = createDesignElement(modelEntity);
						pkg.addDesignElement((DesignElement) childNode);
					}
					catch (Exception ex) 
					{
						Tracer.error(ex, this);
					}
				} 
				else if (ModelUtil.isClassifier(modelEntity)) 
				{
					Entity parentPkg = ModelUtil.getContainingPackage(modelEntity);
					Schema.Package pkg = (Schema.Package) findOrCreateNode(null, parentPkg);
					// A null package, for example one the options rejected, leaves the classifier
					// out.
					if (pkg != null) 
					{
						childNode = createClassifier(modelEntity);
						pkg.addClassifier((Schema.Classifier) childNode);
					}
				} 
				else if (ModelUtil.isPackage(modelEntity)) 
				{
					Entity parentPkg = ModelUtil.getContainingPackage(modelEntity);
					Schema.Package pkg = (Schema.Package) findOrCreateNode(null, parentPkg);
					if (pkg != null) 
					{
						childNode = createPackage(modelEntity);
						pkg.addPackage((Schema.Package) childNode);
					}
				}
			} 
			else if (parentNode is Schema.DesignElement) 
			{
				if (ModelUtil.isDesignElement(modelEntity)) 
				{
					childNode = createDesignElement(modelEntity);
					((Schema.DesignElement) parentNode).addDesignElement((DesignElement) childNode);
				} 
				else if (ModelUtil.isClassifier(modelEntity)) 
				{
					childNode = createClassifier(modelEntity);
					((Schema.DesignElement) parentNode).addClassifier((Schema.Classifier)childNode);
				}
			}

			// createPackage, createClassifier, createDesignElement and UML fields register
			// themselves; diagrams, methods and plain fields are registered here, hence the
			// isAdded check before Hashtable.Add, which would throw on a duplicate.
			if (childNode != null) 
			{
				if (!isAdded(modelEntity)) 
				{
					addNode(modelEntity, childNode);
				}
				if (childNode is XMLEntity) 
				{
					// Hyperlinks are added after registration, so a hyperlink pointing back at
					// this entity resolves to this node.
					addXMLEntityHyperlinks((XMLEntity)childNode, modelEntity);
				}
				// Traversal runs after the node is attached and registered, so children created
				// during it find their parent in the map.
				if (traverse) 
				{
					this.PopulateNode(childNode, modelEntity, false);
				}
			}          

			return childNode;
		}
				
		protected Schema.Package createPackage(Entity modelPackage) 
		{			 
			Schema.Package xmlPackage = new Schema.Package();
			xmlPackage.setName(new XSString(ModelUtil.name(modelPackage)));
			xmlPackage.setId(new XSString(ModelUtil.getID(modelPackage)));   

			// Registered before links are resolved, so a link leading back to this package reuses
			// this node instead of building a second one.
			addNode(modelPackage, xmlPackage);

			addXMLNodeProperty(xmlPackage, modelPackage);
			addXMLEntityLinks(xmlPackage, modelPackage);

			return xmlPackage;
		}
		
		protected Schema.Classifier createClassifier(Entity modelClass) 
		{
			Schema.Classifier classifier = new Schema.Classifier();
			classifier.setName(new XSString(ModelUtil.name(modelClass)));
			classifier.setId(new XSString(ModelUtil.getID(modelClass)));

			// type
			string type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.CLASS;
			// For example, Class20 with metatype mt:Enum becomes ENUM, Interface becomes
			// INTERFACE, and a metaclass not listed here is written out as its own metaclass
			// string.
			string metaclass = ModelUtil.metaclass(modelClass);
			if ("Interface".Equals(metaclass) || "Interface20".Equals(metaclass)) 
			{
				type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.INTERFACE;
			} 
			else if ("Class".Equals(metaclass) || "Class20".Equals(metaclass) || "AssociationClass".Equals(metaclass)) 
			{
				type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.CLASS;
				string metatype = ModelUtil.metatype(modelClass);
				if ("mt:Struct".Equals(metatype)) 
				{
					type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.STRUCT;
				} 
				else if ("mt:Enum".Equals(metatype)) 
				{
					type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.ENUM;
				}          
				else if ("mt:Delegate".Equals(metatype))
				{
					type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.DELEGATE;
				}
				  else if ("mt:design:Interface".Equals(metatype)) 
				{
					type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.INTERFACE;
				}         
				else if ("mt:Module".Equals(metatype)) 
				{
					type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.MODULE;
				}
			} 
			else if ("Enumeration".Equals(metaclass)) 
			{
				type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.ENUM;
			} 
			else if ("DataType".Equals(metaclass)) 
			{
				type = Elrevia.Together.XMLExport.Schema.Types.ClassifierType.DATATYPE;
			} 
			else 
			{
				type = ModelUtil.metaclass(modelClass);
			}
			classifier.setType(new ClassifierType(type));

			// isimported   
			if (modelClass.hasProperty(XMLPropertySet.IMPORTED)) 
			{
				// Only the presence of the imported property matters, not its value.
				classifier.setIsImported(new XSBoolean(true));         
			}
		
			// visibility
			string visibility = modelClass.getPropertyValue(XMLPropertySet.VISIBILTY);
			// An invalid or absent visibility leaves the attribute unset.
			if (Visibility.isValidValue(visibility)) 
			{
				classifier.setVisibility(new Elrevia.Together.XMLExport.Schema.Types.Visibility(Elrevia.Together.XMLExport.Schema.Types.Visibility.getStringValue(visibility)));
			}

			// Registered before links, generalizations and template constraints are resolved, so
			// any of them leading back to this class reuses this node.
			addNode(modelClass, classifier);

			addXMLNodeProperty(classifier, modelClass);
			addXMLEntityLinks(classifier, modelClass);
			// Depth 1 marks every generalization found here as direct.
			addXMLClassifierLinks(classifier, modelClass, 1);
			addDelegateProperties(modelClass, classifier);
			addTemplateParameters(modelClass, classifier);
			// Attaches the Uses entry for this class's ID; addUse calls made for the same ID,
			// before or after, add to this same Uses object.
			addUses(classifier, modelClass);

			return classifier;
		}
		
		protected XMLNode addTemplateInstantiation(Element generic, PropertyEnumeration instaniationParams) 
		{
			// No parameters or no generic element means no instantiation, and getId falls back to
			// the target node or the model ID.
			if ((instaniationParams == null) || (!instaniationParams.hasMoreElements()) || (generic == null)) 
			{
				//no parameters -> no instantiation
				return null;
			}
			Schema.TemplateInstantiation xmlTemplateInstantiation = new Schema.TemplateInstantiation();
			// The instantiation's ID is derived from the parameters together with the generic
			// element.
			xmlTemplateInstantiation.setId(new XSString(ModelUtil.getID(instaniationParams, generic)));
			// Rewinds the enumeration so the loop below starts from the first parameter.
			instaniationParams.Reset();
			xmlTemplateInstantiation.setInstantiatedTemplate(new XSString(ModelUtil.getID(generic)));
			while (instaniationParams.hasMoreElements()) 
			{
				Property addParam = (Property)instaniationParams.next();
				PropertyMap subParam = addParam.getSubproperties();
				// In each parameter's subproperties, $g$name holds the parameter name and $g$spec
				// the ID of the actual type.
				string add_paramName = subParam.getPropertyValue("$g$name");
				string add_referencedTypeID = subParam.getPropertyValue("$g$spec");
				Entity typeRefElement = ModelAccess.getInstance().findElement(add_referencedTypeID) as Entity;
				Schema.TemplateInstantiationParameter xmlParam = new Schema.TemplateInstantiationParameter();
				xmlParam.setParamName(new XSString(add_paramName));
				XMLNode targetDiagram = this.findOrCreateNode(null, typeRefElement);
				// The type is given in the best available form: the ID of its exported node, else
				// the type's name, else the parameter name when the ID does not resolve.
				if (targetDiagram != null) 
				{
					xmlParam.setTypeRefElement(targetDiagram.getId());
				} 
				else if (typeRefElement != null) 
				{
					xmlParam.setTypeName(new XSString(ModelUtil.name(typeRefElement)));
				} 
				else 
				{
					xmlParam.setTypeName(new XSString(add_paramName));
				}
				xmlTemplateInstantiation.addParameter(xmlParam);
			} //end while
			// Every call appends a new instantiation to the root model.
			model.addInstantiation(xmlTemplateInstantiation);
			return xmlTemplateInstantiation;
		}

		/*
		 * Puts an element's template parameters as xml objects to the given node.
		 */
		protected void addTemplateParameters(Entity generic, Schema.XMLEntity node) 
		{
			// Each $generic_parameters property describes one parameter entry; entries with the
			// same name share one TemplateParameter, so their constraints accumulate on it.
			PropertyEnumeration genericParams = generic.properties("$generic_parameters");
			if (genericParams != null) 
			{
				System.Collections.Generic.IDictionary<string, TemplateParameter> xmlParams = new System.Collections.Generic.Dictionary<string, TemplateParameter>();
				while (genericParams.hasMoreElements()) 
				{
					Property addParam = (Property)genericParams.next();
					PropertyMap subParam = addParam.getSubproperties();
					string add_paramName = subParam.getPropertyValue("$g$name");
					// Missing or blank names are skipped.
					if ((add_paramName != null) && (add_paramName.Trim().Length > 0)) 
					{
						TemplateParameter xmlParam = null;
						if (!xmlParams.ContainsKey(add_paramName)) 
						{
							xmlParam = new TemplateParameter();
							xmlParam.setParamName(new Elrevia.Together.XMLExport.Schema.BaseTypes.XSString(add_paramName));
							xmlParams.Add(add_paramName, xmlParam);
						} 
						else 
						{
							xmlParam = xmlParams[add_paramName];
						}
						TemplateParameter.TemplateConstraint add_constraint = null;
						string add_constraintTypeID = subParam.getPropertyValue("$g$constraint_refuin");
						// A constraint given by reference wins when the referenced type is found
						// and exported; otherwise the free-text $g$constraint is used if it is not
						// blank.
						if (add_constraintTypeID != null) 
						{
							Entity typeRefElement = ModelAccess.getInstance().findElement(add_constraintTypeID) as Entity;
							if (typeRefElement != null) 
							{
								XMLNode targetDiagram = this.findOrCreateNode(null, typeRefElement);
								if (targetDiagram != null) 
								{
									add_constraint = new TemplateParameter.TemplateConstraint();
									add_constraint.setConstraintTypeRef(new TemplateParameter.ParameterConstraint(targetDiagram.getId().asString()));
								}
							}
						}
						if (add_constraint == null) 
						{
							string add_constraintText = subParam.getPropertyValue("$g$constraint");
							if ((add_constraintText != null) && (add_constraintText.Trim().Length > 0)) 
							{
								add_constraint = new TemplateParameter.TemplateConstraint();
								add_constraint.setConstraintType(new TemplateParameter.ParameterConstraint(add_constraintText));
							}
						}
						if (add_constraint != null) 
						{
							xmlParam.addConstraint(add_constraint);
						}
						node.addTemplateParameter(xmlParam);
					}
				}
			}
		}

		/*
		 * for delegates, their return-type and parameter lists are treated
		 * as properties of the delegate
		 */
		protected void addDelegateProperties(Entity delegat, Schema.Classifier node) 
		{
			// Only delegates are handled, although createClassifier calls this for every
			// classifier.
			if ((delegat == null) || (!ModelUtil.isDelegate(delegat))) 
			{
				return;
			}
			try 
			{
				// ReturnType
				Schema.TypedElement returnType = ModelUtil.getType(delegat.getModel(), delegat, XMLPropertySet.RETURN_TYPE, null, "ReturnType", null);
				if (returnType != null) 
				{
					node.setReturnType(returnType);
				}
				// For delegates marked as subroutines, or any delegate when the language is vbnet,
				// an empty, blank or void return type in any case, such as Void, sets
				// isSubroutine.
				if (ModelUtil.isSubroutine(delegat) || "vbnet".Equals(getLanguage()))
				{
				    string returnTypeName = delegat.getPropertyValue(XMLPropertySet.RETURN_TYPE);
				    if ((returnTypeName == null) || (returnTypeName.Trim().Length == 0) || (returnTypeName.ToLower().Equals("void"))) 
				    {
					    // this delegat is a subroutine i.e. 'void'
					    node.setIsSubroutine(new XSBoolean(true));
				    }
				}
				// visibility
				string visibility = delegat.getPropertyValue(XMLPropertySet.VISIBILTY);
				if (Visibility.isValidValue(visibility)) 
				{
					node.setVisibility(new Visibility(Visibility.getStringValue(visibility)));
				}                     
				// uses
				addUse(node, delegat);
				// parameters				
				TypedElement[] paramList = ModelUtil.getParameters(delegat);
				// Parameters are added in the order ModelUtil.getParameters returns them;
				// afterwards each typed parameter records a use of its type.
				for (int i = 0; i < paramList.Length; i++) 
				{
					node.addParameter(paramList[i]);
				}					
				// uses
				addUse(paramList, delegat);
			} 
			catch (Exception ex) 
			{
				// A failure leaves the delegate partly filled, and classifier creation carries on.
				Tracer.error(ex, this);
			}
		}
		
		protected Schema.Field createField(Entity modelAttribute) 
		{
			Schema.Field field = new Schema.Field();
			// uml fields are as entity
			bool isUMLField = true;

			// type
			string metaclass = ModelUtil.metaclass(modelAttribute);
			// Port20, Part20, Slot20 and CollaborationOccurrence20 are UML fields; every other
			// attribute is a plain field.
			if ("Port20".Equals(metaclass)) 
			{
				field.setFieldType(new XSString(Schema.Field.PORT));
			} 
			else if ("Part20".Equals(metaclass)) 
			{
				field.setFieldType(new XSString(Schema.Field.PART));
			} 
			else if ("Slot20".Equals(metaclass)) 
			{
				field.setFieldType(new XSString(Schema.Field.SLOT));
			} 
			else if ("CollaborationOccurrence20".Equals(metaclass)) 
			{
				field.setFieldType(new XSString(Schema.Field.COLL));
			} 
			else 
			{
				field.setFieldType(new XSString(Schema.Field.FIELD));
				isUMLField = false;
			}

			field.setId(new XSString(ModelUtil.getID(modelAttribute)));

			addXMLNodeProperty(field, modelAttribute);

			// type
			ModelUtil.getType(modelAttribute.getModel(), modelAttribute, XMLPropertySet.TYPE, field, null, null);

			// The preceding getType call is handed the field itself and its return value is
			// ignored; for enum values the type is set again from the resource string for the
			// metaclass name, so that is the last value setType receives.
			if (ModelUtil.isEnumValue(modelAttribute)) 
			{
				field.setType(new XSString(ResourcesAccess.ResManager.GetStringResource("MetaclassName", modelAttribute.getMetaInfo().TheRegistrationClass)));
			}
			
			// visibility
			string visibility = modelAttribute.getPropertyValue(XMLPropertySet.VISIBILTY);
			if (ModelUtil.isProperty(modelAttribute)) 
			{
				field.setIsProperty(new XSBoolean("true"));
			}
  			
			if (ModelUtil.isEvent(modelAttribute))
			{
				field.setIsEvent(new XSBoolean("true"));
			}

			if (Visibility.isValidValue(visibility)) 
			{
				field.setVisibility(new Visibility(Visibility.getStringValue(visibility)));
			}

			addUse(field, modelAttribute);
			// UML fields register themselves and export their links; plain fields are registered
			// by addChildNode and get no link nodes.
			if (isUMLField) 
			{
				addNode(modelAttribute, field);
				addXMLEntityLinks(field, modelAttribute);
			}
			return field;
		}
		
		protected Schema.Method createMethod(Entity modelOperation) 
		{
			Schema.Method method = new Schema.Method();

			try 
			{
				string name = ModelUtil.name(modelOperation);
				method.setId(new XSString(ModelUtil.getID(modelOperation)));
				method.setName(new XSString(name));

				addXMLNodeProperty(method, modelOperation);

				bool isConstructor = ModelUtil.isConstructor(modelOperation);
				// Constructors get the constructor flag and no return type; other methods are
				// checked as indexer, operator, then subroutine, and at most one of these flags is
				// set.
				if (isConstructor) 
				{
					method.setIsConstructor(new XSBoolean(true));            
					isConstructor = true;
				} 
				else 
				{
					if (ModelUtil.isIndexer(modelOperation)) 
					{
						method.setIsIndexer(new XSBoolean(true));
					} 
					else if (ModelUtil.isOperator(modelOperation)) 
					{
						method.setIsOperator(new XSBoolean(true));
					} 
					else if (ModelUtil.isSubroutine(modelOperation)) 
					{
						method.setIsSubroutine(new XSBoolean(true));
					}

					TypedElement returnType = ModelUtil.getType(modelOperation.getModel(), modelOperation, XMLPropertySet.RETURN_TYPE, null, "ReturnType", null);
					if (returnType != null) 
					{
						method.setReturnType(returnType);
					}
				}
				// visibility
				string visibility = modelOperation.getPropertyValue(XMLPropertySet.VISIBILTY);
                
				if (Visibility.isValidValue(visibility)) 
				{
					method.setVisibility(new Visibility(Visibility.getStringValue(visibility)));
				}
            
				// CSharp and Java uses constructors, they should not be in the depedency list
				if (!isConstructor || "design".Equals(getLanguage())) 
				{
					// Constructors record no use of their return-type element except when the
					// language is design.
					addUse(method, modelOperation);
				}
				// parameters
				TypedElement[] paramList = ModelUtil.getParameters(modelOperation);
				for (int i = 0; i < paramList.Length; i++) 
				{
					method.addParameter(paramList[i]);
				}                  
					
				// Method-level generic parameters are added the same way as for classifiers, then
				// each typed parameter records a use of its type.
				addTemplateParameters(modelOperation, method);
				addUse(paramList, modelOperation);
			} 
			catch(Exception ex) 
			{
				// Errors are logged, and the partly filled method is still returned and attached
				// by addChildNode.
				Tracer.error(ex, this);
			}
			return method;
		}

		protected Schema.Diagram createDiagram(ReferenceCollection refcol) 
		{
			// The diagram is not registered here; traverseDiagram, processDiagrams and
			// addChildNode register it after attaching it.
			Schema.Diagram diagram = new Schema.Diagram();
			diagram.setName(new XSString(ModelUtil.name(refcol)));
			diagram.setId(new XSString(ModelUtil.getID(refcol)));
			diagram.setMetaclass(new DiagramMetaclass(refcol));
			diagram.setFilename(new XSString(ModelUtil.getFilename(refcol)));   
			addXMLNodeProperty(diagram, refcol);
			return diagram;
		}
		
		protected DesignElement createDesignElement(Entity entity) 
		{
			DesignElement design = new DesignElement();
			design.setName(new XSString(ModelUtil.name(entity)));
			design.setId(new XSString(ModelUtil.getID(entity)));
			design.setMetaclass(new ElementMetaclass(entity));

			addNode(entity, design);

			addXMLNodeProperty(design, entity);
			addXMLEntityLinks(design, entity);

			return design;
		}
		
		protected DiagramReference createDiagramReference(Reference reference) 
		{
			DiagramReference diagramReference = new DiagramReference();
			diagramReference.setId(new XSString(ModelUtil.getID(reference)));
			
			// The shortcut flag depends only on the presence of the shortcut property.
			if (reference.hasProperty(XMLPropertySet.SHORTCUT)) 
			{
				diagramReference.setIsShortcut(new XSBoolean(true));
			}
			
			// addXMLNodeProperty also appends converted bounds for references to elements other
			// than links.
			addXMLNodeProperty(diagramReference, reference);
			return diagramReference;            
		}       

		protected Schema.Link createLink(Entity entity) 
		{
			Schema.Link xmlLink = new Schema.Link();
			// The target name is the link entity's own name; callers set the idref to the target
			// through getId.
			xmlLink.setTargetName(new XSString(ModelUtil.name(entity)));

			xmlLink.setId(new XSString(ModelUtil.getID(entity)));
			xmlLink.setMetaclass(new LinkMetaclass(entity));
			addXMLNodeProperty(xmlLink, entity);
			return xmlLink;          
		}		
		
		/**
		 * Adds all child XMLCommon Generalization DOM nodes from the
		 * source model node that have a stereotype &lt;&lt;extends&gt;&gt;
		 * or &lt;&lt;implements&gt;&gt;.
		 * @param xmlClassifier the parent XMLCommon DOM node
		 * @param modelEntity the model node
		 * @param numIndirectlyRecursion the number of indirectly recursion
		 */
		private void addXMLClassifierLinks(Schema.Classifier xmlClassifier, Entity modelEntity, int numIndirectlyRecursion) 
		{
			bool bHasLink = false;
			EntityEnumeration childEntities = modelEntity.childEntities();
			while (childEntities.hasMoreElements()) 
			{
				Entity childEntity = (Entity)childEntities.next();
				// Both the older and the 20-suffixed metaclass names of generalization and
				// implementation links are accepted.
				string metaclass = ModelUtil.metaclass(childEntity);
				if ("Generalization Link".Equals(metaclass) || "Generalization20".Equals(metaclass) || "Implementation Link".Equals(metaclass) || "Implementation20".Equals(metaclass)) 
				{
					Element destination = ((Link)childEntity).Destination;
					if (destination != null) 
					{
						// The target is exported on demand; if that fails the generalization is
						// still written, with the destination's model ID as idref and doom set.
						XMLNode refNode = findOrCreateNode(null, (Entity)destination);
						string linkType = Generalization.EXTENDS;
						if ("Implementation Link".Equals(metaclass) || "Implementation20".Equals(metaclass)) 
						{
							linkType = Generalization.IMPLEMENTS;
						}
						Generalization generalization = new Generalization(linkType);
						string idref = getId(childEntity, destination, refNode);
						generalization.setIdref(new XSString(idref));
						string qualifiedName = destination.getPropertyValue("$qualified_name");
						generalization.setFNref(new XSString(qualifiedName));
						// write out 'doom' attribute, if the referenced element could not be resolved
						if (refNode == null) 
						{
							generalization.setDoom(new XSBoolean(true));
						}
						// Entries found at a depth above 1 are marked indirect; createClassifier
						// always passes 1.
						if (numIndirectlyRecursion > 1) 
						{
							generalization.setIndirectly(new XSBoolean(true));
						}
						// avoid duplicate extends and implements id entries
						if (Generalization.EXTENDS.Equals(linkType)) 
						{
							// A target already listed is not added again; a direct occurrence at
							// depth 1 clears the indirect flag on the existing entry.
							bool b1 = false;
							for (int i = 0; i < xmlClassifier.getExtendsCount(); i++) 
							{
								Generalization extendDes = xmlClassifier.getExtendsAt(i);
								if (extendDes.getIdref().asString().Equals(idref)) 
								{
									// already exists
									b1 = true;
									if (extendDes.getIndirectly().getValue() && (numIndirectlyRecursion == 1)) 
									{
										extendDes.setIndirectly(new XSBoolean(false));
									}
									break;
								}
							}
							if (!b1) 
							{
								xmlClassifier.addExtends(generalization);
							}
						} 
						else 
						{
							bool b1 = false;
							for (int i = 0; i < xmlClassifier.getImplementsCount(); i++) 
							{
								Generalization implDes = xmlClassifier.getImplementsAt(i);
								if (implDes.getIdref().asString().Equals(idref)) 
								{
									// already exists
									b1 = true;
									if (implDes.getIndirectly().getValue() && (numIndirectlyRecursion == 1)) 
									{
										implDes.setIndirectly(new XSBoolean(false));
									}
									break;
								}
							}
							if (!b1) 
							{
								xmlClassifier.addImplements(generalization);
							}
						}
					} 
					else 
					{
						// A generalization link with no destination switches to the textual
						// extends and implements lists after the loop.
						bHasLink = true;
					}
				} 
			} //end while
			if (bHasLink) 
			{
				string texts = modelEntity.getPropertyValue("$ExtendsText");
				if (texts != null && texts.Trim().Length > 0) 
				{
					// Names are split on commas without trimming, so "A, B" gives "A" and " B";
					// each becomes an extends entry with doom set and the name itself as idref.
					string[] extendsList = texts.Split(new char[]{','});
					if (extendsList != null) 
					{
						foreach (string extendsName in extendsList) 
						{
							// Looked up by qualified name relative to the classifier; the result
							// only feeds the idref used in the duplicate check.
							Element entity = ProjectUtils.FindEntityByQName(extendsName, modelEntity);
							string idref = (entity == null) ? ("ID="+extendsName) : ModelUtil.getID(entity);
							Generalization generalization = new Generalization(Generalization.EXTENDS);
							generalization.setFNref(new XSString(extendsName));
							// write out 'doom' attribute, by default (not been set in the registered line)
							generalization.setDoom(new XSBoolean(true));
							generalization.setIdref(new XSString(extendsName));
							if (numIndirectlyRecursion > 1) 
							{
								generalization.setIndirectly(new XSBoolean(true));
							}
							bool b1 = false;
							for (int i = 0; i < xmlClassifier.getExtendsCount(); i++) 
							{
								Generalization extendDes = xmlClassifier.getExtendsAt(i);
								if (extendDes.getIdref().asString().Equals(idref)) 
								{
									// already exists
									b1 = true;
									if (extendDes.getIndirectly().getValue() && (numIndirectlyRecursion == 1)) 
									{
										extendDes.setIndirectly(new XSBoolean(false));
									}
									break;
								}
							}
							if (!b1) 
							{
								xmlClassifier.addExtends(generalization);
							}
						}
					}
				}
				// The implements text gets the same treatment as the extends text.
				texts = modelEntity.getPropertyValue("$ImplementsText");
				if (texts != null && texts.Trim().Length > 0) 
				{
					string[] implementsList = texts.Split(new char[]{','});
					if (implementsList != null) 
					{
						foreach (string implementsName in implementsList) 
						{
							Element entity = ProjectUtils.FindEntityByQName(implementsName, modelEntity);
							string idref = (entity == null) ? ("ID="+implementsName) : ModelUtil.getID(entity);
							Generalization generalization = new Generalization(Generalization.IMPLEMENTS);
							generalization.setFNref(new XSString(implementsName));
							// write out 'doom' attribute, by default (not been set in the registered line)
							generalization.setDoom(new XSBoolean(true));
							generalization.setIdref(new XSString(implementsName));
							if (numIndirectlyRecursion > 1) 
							{
								generalization.setIndirectly(new XSBoolean(true));
							}
							bool b1 = false;
							for (int i = 0; i < xmlClassifier.getImplementsCount(); i++) 
							{
								Generalization extendDes = xmlClassifier.getImplementsAt(i);
								if (extendDes.getIdref().asString().Equals(idref)) 
								{
									// already exists
									b1 = true;
									if (extendDes.getIndirectly().getValue() && (numIndirectlyRecursion == 1)) 
									{
										extendDes.setIndirectly(new XSBoolean(false));
									}
									break;
								}
							}
							if (!b1) 
							{
								xmlClassifier.addImplements(generalization);
							}
						}
					}
				}
			}
		}
		
		private IProperty[] getIgnoredProperty(IProperty[] props, string name)
		{
			// Returns null for null, empty or unnamed input, and otherwise an array, possibly
			// empty, of every model property with that exact name at any depth, each match listed
			// before matches found among its children.
			if ((props == null) || (props.Length <= 0) || (name == null))
			{
				return null;
			}
			
			ArrayList returnList = new ArrayList();
			
			IProperty[] subProps = null;
			
			foreach (IProperty prop in props)
			{
				if (prop is IModelProperty)
				{
					string propName = ((IModelProperty)prop).PropertyName;
					if (name.Equals(propName))
					{
						returnList.Add(prop);
					}
				}
			
				IProperty[] childs = prop.GetChildProperties();
				if ((childs != null) && (childs.Length > 0))
				{
					subProps = getIgnoredProperty(childs, name);
					if ((subProps != null) && (subProps.Length > 0))
					{
						returnList.AddRange(subProps);
					}
				}
			}			
			
			return (IProperty[])returnList.ToArray(typeof(IProperty));
		}		
		
		/**
		 * Adds all child XMLCommon DOM nodes from the
		 * IProperty array
		 * to the parentNode
		 * @param properties  IProperty to be iterated for child IProperty objects
		 * @param xmlNode     XMLCommon DOM parent node
		 * @param entity      
		 */
		private void addXMLNodeProperty(IProperty[] properties, XMLNode xmlNode, Element entity) 
		{				
			foreach (IProperty prop in properties) 
			{	
				// Filter the model internal properties
				if ( prop is IModelProperty)
				{
					// A blacklisted property is skipped together with all its child properties,
					// because continue comes before the recursion.
					if (isIgnoreProperty(((IModelProperty)prop).PropertyName, entity))
					{
						continue;
					}				
				}
            
				// Hidden properties are dropped the same way, children included.
				if ((((IPropertyDescriptor)prop).Attributes & PropertyAttributes.Hidden) != 0)
				{
					continue;
				}				
				
				// Written under the display name, not the internal name; child properties are
				// flattened into the same node.
				addXMLProperty(xmlNode, ((IPropertyDescriptor)prop).DisplayName, prop.Value);
				addXMLNodeProperty(prop.GetChildProperties(), xmlNode, entity);
			}
		}
				
		/**
		 * Adds all IProperty contained by the 
		 * given Element entity
		 * to the given XMLCommon DOM node
		 * @param xmlNode     XMLCommon DOM parent node
		 * @param entity      
		 */
		private void addXMLNodeProperty(XMLNode xmlNode, Element entity) 
		{
			// Only entity nodes and diagram references carry properties; for any other node type
			// the call does nothing.
			if (!(xmlNode is XMLEntity) && !(xmlNode is DiagramReference))
			{
				return;
			}			
		 
			// Properties are fetched from the property collector by the entity's unique ID, not
			// read from the entity directly.
			IProperty[] properties = PropertyCollectorAccess.PropertyCollector.GetPropertiesInfo(entity.getUniqueName().getID());
			if (properties != null) 
			{
				this.addXMLNodeProperty(properties, xmlNode, entity);
			}   
			
			// add the deault flag to the diagram element
			if (ModelUtil.isDiagram(entity) && (((PropertyMap) entity).hasProperty("$defaultDiagram"))) 
			{
				// Marks the default diagram with a literal true property.
				addXMLProperty(xmlNode, "$defaultDiagram", "true");
			}
			
			//
			// Add the bounds as last information in the "bounds" property.
			//
			if ((xmlNode is DiagramReference) && !ModelUtil.isLink(entity) && 
				(((PropertyMap) entity).hasProperty("bounds"))) 
			{
				// Model bounds are x,y,width,height and are written as x,y,right,bottom:
				// 10,20,100,50 becomes 10,20,110,70. Any other field count is skipped, and a
				// non-numeric part makes Int32.Parse throw.
				string boundStr = ((PropertyMap) entity).getPropertyValue("bounds");
				string[] bounds = boundStr.Split(new char[]{','});
				if (bounds.Length == 4)
				{
					string newBounds = bounds[0] + "," + bounds[1] + "," +
						( Int32.Parse(bounds[0]) + Int32.Parse(bounds[2]) ) + "," +
						( Int32.Parse(bounds[1]) + Int32.Parse(bounds[3]) )
						;
					addXMLProperty(xmlNode, "bounds", newBounds);
				}
			}
			// Requirements are appended after all other properties.
			addXMLNodeRequirements(xmlNode, entity);
		}
		

		/**
		 *  Adds Dynamic Properties to the XMLCommon DOM paramater Xml node 
		 *  These are specially generated properties that might not necessatily 
		 *  appear in a Together Properties descriptor file.
		 *       
		 * @param xmlNode the xmlNode to add the propeties to
		 * @param modelProperties the propeties 
		 */    
		private void addXMLProperty(XMLNode xmlNode, string propName, string propValue) 
		{
			// PropertyUtil may turn one name and value into several XML properties or none; null
			// adds nothing.
			Schema.Property[] properties = PropertyUtil.getProperties(propName, propValue);
			if (properties == null)    return;
			
			for(int i = 0; i < properties.Length; ++i) 
			{
				addXMLProperty(xmlNode, properties[i]);  
			}            
		}
		
	
		/**
		 * Adds the links of the model entity
		 * @param xmlEntity parent XMLCommon DOM node
		 * @param modelClass a class with links
		 */
		private void addXMLEntityLinks(XMLEntity xmlEntity, Entity modelClass) 
		{         
			EntityEnumeration childEntities = modelClass.childEntities();
			while (childEntities.hasMoreElements()) 
			{
				Entity childEntity = (Entity)childEntities.next(); 
				if (ModelUtil.isLink(childEntity)) 
				{
					Element destination = ((Link)childEntity).Destination;
					if (destination != null) 
					{						
						// A link to an association-class aspect is replaced by the aspect's own
						// links, collected onto the same XML entity.
						if (destination.getUniqueName().getMetaclass().Equals("AssociationClassLinkAspect"))
						{
							addXMLEntityLinks(xmlEntity, (Entity)destination);
						} 
						else if (!ModelUtil.isSpecial(destination) && !ModelUtil.isSpecial(childEntity)) 
						{
							// A link is written only when the target node exists or can be
							// created; targets the options reject produce no link.
							XMLNode refNode = findOrCreateNode(null, (Entity)destination);
							
							if (refNode != null) 
							{
								Schema.Link xmlLink = createLink(childEntity);
								// For template instantiation links the idref is a new
								// instantiation's ID, otherwise the target node's ID.
								xmlLink.setIdref(new XSString(getId(childEntity, destination, refNode)));
								xmlEntity.addLink(xmlLink);
							}
						}
					}
				}
			}
		}

		private string getId(Entity entity, Element destination, XMLNode refnode) 
		{
			// Order of preference: a generated instantiation ID, then the referenced node's ID,
			// then the destination's model ID, which also covers targets that were never exported.
			if (ModelUtil.isInstantiation(entity)) 
			{
				XMLNode generated = addTemplateInstantiation(destination, entity.properties("$generic_parameters")); 
				if (generated != null) 
				{
					return generated.getId().asString();
				}
			}
			if (refnode != null) 
			{
				return refnode.getId().asString();
			}
			return ModelUtil.getID(destination);
		}

		/*
		 * Adds the 'requirement' property values to xmlNode, when present.
		 * @param xmlNode the node to add 'requirement'(s) to.
		 * @param modelEntity the model entity containg the properties.
		 */
		private void addXMLNodeRequirements(XMLNode xmlNode, Element modelEntity) 
		{			
			// Each non-blank @__req value becomes its own requirement property.
			PropertyEnumeration req_list = modelEntity.properties("@__req");
			if (req_list != null) 
			{
				while (req_list.hasMoreElements()) 
				{
					string text_id = ((Property)req_list.next()).getValue();
					if (text_id == null || text_id.Trim().Length == 0) continue;
					addXMLProperty(xmlNode, XMLPropertySet.REQUIREMENT, text_id);
				}
			}
		}
				
		/**
		 * Adds all URL's that the class refers to
		 * @param xmlEntity parent XMLCommon DOM node
		 * @param entity an element with urls
		 */
		private void addXMLEntityHyperlinks(XMLEntity xmlEntity, Entity entity) 
		{
			// Each @url value is handled on its own; links into other projects are ignored.
			PropertyEnumeration hyperlinkProperties = entity.properties("@url");
			while (hyperlinkProperties.hasMoreElements()) 
			{
				string hyperlink = ((Property)hyperlinkProperties.next()).getValue();             

				if (!HyperlinkManagerAccess.HyperlinkManager.isHyperlinkToOtherProject(entity, hyperlink))  
				{		
					// A hyperlink that does not resolve to a model element is kept as an external
					// path; one that does becomes a reference to the element's exported node.
					Element element = HyperlinkManagerAccess.HyperlinkManager.GetElement(hyperlink); 
				
					// Is regular url (index.html, firstframe.htm, or an external address)
					if (element == null) 
					{
						Schema.Hyperlink xmlHyperlink = new Schema.Hyperlink();
						xmlHyperlink.setExternalPath(new XSString(hyperlink));
						xmlEntity.addHyperlink(xmlHyperlink);
					}
					// is internal url
					else 
					{
						XMLNode refNode = findOrCreateNode(null, (Entity)element);

						// Internal links whose target has no node or an empty ID are dropped.
						if (refNode == null || refNode.getId() == null)
							continue;

						string refID =refNode.getId().asString(); 

						if (refID == null || refID.Length == 0 )
							continue;

						Schema.Hyperlink xmlHyperlink = new Schema.Hyperlink();
						xmlHyperlink.setElement(refNode.getId());
						xmlEntity.addHyperlink(xmlHyperlink);
					
					}
				}
			}
		}

		/**
		 * Adds the given XMLCommon Property to the given XMLCommon DOM node.
		 * @param xmlNode a XMLCommon DOM node
		 * @param property a filled in XMLCommon Property
		 */
		private void addXMLProperty(XMLNode xmlNode, Schema.Property property) 
		{
			// Both types are checked independently; a node of neither type drops the property.
			if (xmlNode is XMLEntity) 
			{
				((XMLEntity) xmlNode).addProperty(property);
			}
			if (xmlNode is DiagramReference) 
			{
				((DiagramReference) xmlNode).addProperty(property);
			}
		}
		
		/**
		 * Finds or creates an XMLCommon DOM node for the 
		 * given model entity. This method prevents the nodes
		 * from been duplicated in the export 
		 * @param parentNode an XMLCommon DOM parent node
		 * @param modelEntity an model node source 
		 */
		public XMLNode findOrCreateNode(XMLNode parentNode, Entity modelEntity) 
		{	 
			if (isAdded(modelEntity)) 
			{
				// already exported (memory copy)...
				return getNode(modelEntity);
			}

			// The options are checked before the root test, so even a Model or Project entity must
			// pass isSatisfy to map to the root.
			if (!options.isSatisfy(modelEntity)) 
			{
				return null;
			}
			
			string metaclass = ModelUtil.metaclass(modelEntity);

			// Model and Project entities map to the single root node and are never entered in the
			// entity map.
			if ("Model".Equals(metaclass) || "Project".Equals(metaclass)) 
			{
				return model;
			}

			// With no parent given, the nearest ancestor that is neither an activation nor special
			// is used, and the recursion builds the missing chain: class C in package P under the
			// project creates P first, then C inside it.
			if (parentNode == null) 
			{
				Entity parent = modelEntity.getParent();
				while (ModelUtil.isActivation(parent) || ModelUtil.isSpecial(parent)) 
				{
					if (parent == null) 
					{
						break;
					}
					parent = parent.getParent(); 
				}
				//find or create the parent node (possibly re-entrant operation)
                  				
				parentNode = findOrCreateNode(null, parent);
			}
			// A missing or rejected ancestor means the entity cannot be placed, so null is
			// returned.
			if (parentNode == null) 
			{
				return null;
			}
			// Activations have no node; they map to their parent's node.
			if (ModelUtil.isActivation(modelEntity)) 
			{
				return parentNode;
			}
			else 
			{
				// Imported entities other than classifiers are exported without their children.
				bool traverseChildren = ModelUtil.isClassifier(modelEntity) || !modelEntity.hasProperty(XMLPropertySet.IMPORTED);
				return addChildNode(parentNode, modelEntity, traverseChildren);
			}
		}
		
		/**
		 * Checks if detection of private members should be done.
		 * @return The check boolean result
		 */
		private bool checkPrivateMembers()
		{
			// Reads the export option for private members; the check methods below do the same for
			// the other visibilities and for sub-packages.
			return this.options.getExportPrivateMembers();
		}
		
		/**
		 * Checks if detection of protected members should be done.
		 * @return The check boolean result
		 */
		private bool checkProtectedMembers()
		{
			return this.options.getExportProtectedMembers();
		}	
		
		/**
		 * Checks if detection of public members should be done.
		 * @return The check boolean result
		 */		
		private bool checkPublicMembers()
		{
			return this.options.getExportPublicMembers();
		}		
		
		/**
		 * Checks if detection of internal members should be done.
		 * @return The check boolean result
		 */		
		private bool checkInternalMembers()
		{
			return this.options.getExportInternalMembers();
		}		
		
		/**
		 * Checks if detection of protected internal members should be done.
		 * @return The check boolean result
		 */		
		private bool checkProtectedInternalMembers()
		{
			return this.options.getExportProtectedInternalMembers();
		}

		/**
		 * Checks if detection of package local members should be done.
		 * @return The check boolean result
		 */		
		private bool checkPackageLocalMembers()
		{
			return this.options.getExportPackageLocalMembers();
		}		
		
		/**
		 * Checks if detection of sub packages should be done.
		 * @return The check boolean result
		 */		
		private bool checkSubPackages()
		{
			return this.options.getExportSubpackages();
		}		

		/**
		 * Use this method to test, whether or not a property should be excluded in the export.
		 *
		 * @param name Property name to test.
		 * @param element the element owning the property.
		 * @return true, if the property is black-listed (i.e. ignored), otherwise false.
		 */		
		private bool isIgnoreProperty(string name, Element element)
		{	
			// For events whose language is vbnet, the sealed, override, abstract, extern and
			// virtual properties are also dropped.
			if (("rc:Event".Equals(element.getPropertyValue("$registrationClass"))) && ("vbnet".Equals(element.getPropertyValue("$language"))))
			{
				if ("$Sealed".Equals(name) || "$Override".Equals(name) || "$abstract".Equals(name) || "$Extern".Equals(name) || "$Virtual".Equals(name))
				{
					return true;
				}
			}
			
			// Otherwise only the fixed blacklist applies, with exact and case-sensitive matching.
			return this.unsupports.Contains(name);
		}

		/**
		 * Checks whether the given modelEntity has already been added to the export.
		 * @param modelEntity the entity to check against
		 * @return true if modelEntity already added to export
		 */
		protected bool isAdded(Entity modelEntity) 
		{
			// Null counts as not added, so callers may pass a missing parent.
			return (modelEntity != null && processedModelEntities.ContainsKey(modelEntity));
		}
		
		protected void addNode(Entity modelEntity, XMLNode xmlNode) 
		{
			if (modelEntity != null) 
			{
				// Hashtable.Add throws ArgumentException when the entity is already present, so
				// callers check isAdded first; null entities are ignored.
				processedModelEntities.Add(modelEntity, xmlNode);
			}
		}
		
		protected XMLNode getNode(Entity modelEntity) 
		{
			// Returns null both for a null entity and for one that was never exported.
			if (modelEntity != null)
				return (XMLNode)processedModelEntities[modelEntity];
			return null;
		}
		
		protected void addUse(Schema.Classifier delegat, Entity entity) 
		{
			// The return type's referenced-element ID locates the used element; if it does not
			// resolve, the three-argument overload records nothing.
			string idref = entity.getPropertyValue(XMLPropertySet.RETURN_TYPE_REFERENCED_ELEMENT);
			Entity target = ModelUtil.findEntity(idref);
			addUse(target, delegat, Elrevia.Together.XMLExport.Schema.Types.UseType.METHOD_RETURN_TYPE);
		}

		protected void addUse(Schema.Method method, Entity operation) 
		{
			string idref = operation.getPropertyValue(XMLPropertySet.RETURN_TYPE_REFERENCED_ELEMENT);
			Entity target = ModelUtil.findEntity(idref);
			addUse(target, method, Elrevia.Together.XMLExport.Schema.Types.UseType.METHOD_RETURN_TYPE);
		}

		protected void addUse(Schema.Field field, Entity modelAttribute) 
		{
			// The field's type reference locates the used element, recorded as a field-type use.
			string idref = modelAttribute.getPropertyValue(XMLPropertySet.TYPE_REFERENCED_ELEMENT);
			Entity target = ModelUtil.findEntity(idref);
			addUse(target, field, Elrevia.Together.XMLExport.Schema.Types.UseType.FIELD_TYPE);
		}
		
		protected void addUse(TypedElement[] parameters, Entity modelOperation) 
		{
			if (modelOperation == null) return;
			for (int i = 0; i < parameters.Length; i++) 
			{
				Schema.TypedElement param = parameters[i];
		
				// Only parameters with a type reference record a use, keyed by the element that
				// reference resolves to.
				if (param.getTyperef() != null) 
				{
					addUse(ModelUtil.getEntityByID(param.getTyperef().asString()), parameters[i], Elrevia.Together.XMLExport.Schema.Types.UseType.PARAMETER_TYPE);
				}
			}
		}

		protected void addUse(Entity modelClass, XMLNode usedByNode, string type) 
		{
			// Each use stores the using node's ID and the kind of use under the used element's ID;
			// the Uses entry is created on the first use.
			if (modelClass == null) return;						

			Uses uses = (Uses)this.uses[ModelUtil.getID(modelClass)];
			if (uses == null) 
			{
				uses = new Uses();
				this.uses.Add(ModelUtil.getID(modelClass), uses);
			}
			Use use = new Use();
			use.setElement(usedByNode.getId());
			UseType useType = new UseType(type);
			use.setType(useType);
			uses.addUse(use);	                  
		}
		
		protected void addUse(Entity modelClass, XMLNode usedByNode) 
		{   			
			// This overload derives the use kind from the node's type, tested in the order
			// package, method, field, typed element; any other node keeps a default UseType.
			Uses uses = (Uses)this.uses[ModelUtil.getID(modelClass)];
			if (uses == null) 
			{
				uses = new Uses();
				this.uses.Add(ModelUtil.getID(modelClass), uses);
			}
			Use use = new Use();
			use.setElement(usedByNode.getId());
			UseType useType = new UseType();
			if (usedByNode is Schema.Package) 
			{
				useType = new UseType(UseType.PACKAGE);
			} 
			else if (usedByNode is Schema.Method) 
			{
				useType = new UseType(UseType.METHOD_RETURN_TYPE);
			} 
			else if (usedByNode is Schema.Field) 
			{
				useType = new UseType(UseType.FIELD_TYPE);
			} 
			else if (usedByNode is TypedElement) 
			{
				useType = new UseType(UseType.PARAMETER_TYPE);
			}
			use.setType(useType);
			uses.addUse(use);
		}
		
		protected void addUses(Schema.Classifier classifier, Entity modelClass) 
		{
			// Creates an empty entry if no use has been recorded yet, so every classifier gets a
			// Uses element and later uses of it go into the same object.
			Uses uses = (Uses)this.uses[ModelUtil.getID(modelClass)];
			if (uses == null) 
			{
				uses = new Uses();
				this.uses.Add(ModelUtil.getID(modelClass), uses);
			}
			classifier.addUses(uses);
		}
		
		/// <summary>
		/// Property names that addXMLNodeProperty never writes, compared against the internal
		/// PropertyName, not the display name.
		/// </summary>
		private static readonly string[] IGNORED_PROPERTIES = new string[] {
																			   "$Package", "$namespaceFolder", "$Namespace", 						// already  in extends/implements
																			   "$file", "background_color", "foreground_color", "$Extends", 						// colors
																			   "$Implements", "@url", "$ReturnTypeRefElement", "$Params", 							// handled explicitly
																			   "@visibility", "package", "file", "extends", "implements", 						// duplicate values
																			   "public", "visibility", "Parameters", 												// handled explicitly
																			   "Params", "return value", "initial value", 											// handled explicitly
																			   "type", "input", "output", "diagram type", 											// handled explicitly
																			   "Body", "Hyperlink", 																// handled explicitly
																			   "$metaclass", XMLPropertySet.NAME, "ReturnValue", "$isSourceCode", // duplicate values
																			   "$language", "$withevents", "$issubroutine", "ReadOnly",				// duplicate or not applicable data
																			   "stereotype", "docComment", "since", "PredecessorUin",
																			   "$qualified_name", "$generic_parameters", "$generic_parameters_text", "$generic_constraints", "$generic_constraints_text" // generics information in other section of the xml
																		   };

		/// <summary>
		/// Copied into unsupportsprop by the constructor.
		/// </summary>
		private static readonly string[] IGNORED_PROPERTIES_NAME = new string[] 
		{
			"javadoc", "view"
		};
	}
}

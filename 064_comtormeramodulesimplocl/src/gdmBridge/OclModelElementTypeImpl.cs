/*
 * Represents one Together model entity as an OCL type whose properties, operations and owned
 * elements come from the model. The constructor adds = and <> operations and copies every OclAny
 * operation, so these are available before any model data is read. lookupProperty and
 * lookupOperation trigger initialize once. It turns incoming association ends and links into
 * properties, then tries each child entity as a property, an operation or a nested element.
 * Equality and conformance compare qualified names in which spaces have become underscores.
 */
namespace com.tormera.modules.impl.ocl.gdmBridge {
	[com.ms.vjsharp.cor.JavaInterfaces("2;uk/ac/kent/cs/ocl20/semantics/bridge/OclModelElementType;com/tormera/modules/impl/ocl/model/ModelEntityHolder;")]
	public class OclModelElementTypeImpl : uk.ac.kent.cs.ocl20.standard.types.OclAnyTypeImpl, uk.ac.kent.cs.ocl20.semantics.bridge.OclModelElementType, com.tormera.modules.impl.ocl.model.ModelEntityHolder {
		/// <summary>
		/// Cached qualified name with spaces as underscores; the dots are kept so that getFullName
		/// can swap separators.
		/// </summary>
		private System.String fullName;
		/// <summary>
		/// Property name to bridge property; a later entry with the same name replaces an earlier
		/// one.
		/// </summary>
		private java.util.Map properties;
		/// <summary>
		/// Child entities that became neither properties nor operations, keyed by name.
		/// </summary>
		private java.util.Map modelElements;
		/// <summary>
		/// Set only at the very end of initialize, so an exception partway through leaves it false
		/// and the next lookup starts initialize again.
		/// </summary>
		private System.Boolean isInitialized;
		private Elrevia.Together.OpenAPI3.Model.Elements.Entity entity;
		
		public OclModelElementTypeImpl(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity, uk.ac.kent.cs.ocl20.OclProcessor proc):base(proc) {
			this.properties = new java.util.HashMap();
			this.modelElements = new java.util.HashMap();
			this.isInitialized = false;
			this.entity = entity;
			
			java.util.List thisOperations = base.getOperations();
			
			uk.ac.kent.cs.ocl20.semantics.bridge.BridgeFactory bridge = proc.getBridgeFactory();
			uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactory tyfact = proc.getTypeFactory();
			// Equality and inequality are declared with a Boolean result and this type as their
			// only parameter type.
			thisOperations.add(bridge.buildOperation(tyfact.buildBooleanType(), "=", new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{this}));
			thisOperations.add(bridge.buildOperation(tyfact.buildBooleanType(), "<>", new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{this}));
			
			//Make every ModelElementType able do all what OCLAny do.
			java.util.List oclAnyOperations = ((uk.ac.kent.cs.ocl20.standard.types.TypeFactoryImpl) tyfact).OCLANY_TYPE.getOperations();
			thisOperations.addAll(oclAnyOperations);
		}
		
		public override uk.ac.kent.cs.ocl20.semantics.bridge.Property lookupProperty(System.String name) {
			if (!isInitialized)
				this.initialize();
			return (uk.ac.kent.cs.ocl20.semantics.bridge.Property) properties.get(name);
		}
		
		/// <summary>
		/// Initializes first so that operations read from model children have already been added
		/// through getOperations before the base lookup searches.
		/// </summary>
		public override uk.ac.kent.cs.ocl20.semantics.bridge.Operation lookupOperation(System.String name, java.util.List types) {
			if (!isInitialized)
				this.initialize();
			return base.lookupOperation(name, types);
		}
		
		/// <summary>
		/// Properties take priority, and nested elements are checked only when no property has the
		/// name. lookupProperty also runs initialize, which is what fills modelElements.
		/// </summary>
		public override uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement lookupOwnedElement(System.String name) {
			uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement element = this.lookupProperty(name);
			return (element == null ? (uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement) modelElements.get(name) : element);
		}
		
		/// <summary>
		/// Caches the entity's $name in the inherited name field with spaces replaced, so "Order
		/// Item" becomes "Order_Item".
		/// </summary>
		public override System.String getName() {
			if (name == null) {
				name = com.ms.vjsharp.lang.StringImpl.replace(entity.getPropertyValue("$name"), ' ', '_');
			}
			return name;
		}
		
		private System.String getQualifiedName() {
			if (fullName == null) {
				fullName = com.ms.vjsharp.lang.StringImpl.replace(entity.getPropertyValue("$qualified_name"), ' ', '_');
			}
			return fullName;
		}
		
		/// <summary>
		/// For example, "shop.Order_Item" with sep "::" gives "shop::Order_Item".
		/// </summary>
		public override System.String getFullName(System.String sep) {
			return this.getQualifiedName().Replace(".", sep);
		}
		
		public override java.lang.Boolean conformsTo(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier c) {
			if (c == processor.getTypeFactory().buildClassifier()) // All ModelElements conforms to the default Classifier
				return java.lang.Boolean.TRUE;
			else if (c is OclModelElementTypeImpl) { // All entities conform only among themselves (the full qualified name should be the same)
				System.String name2 = ((OclModelElementTypeImpl) c).getQualifiedName();
				// If the other type's qualified name is null it never conforms, even when this
				// type's name is null too.
				return (name2 != null && com.ms.vjsharp.lang.StringImpl.equals(name2, this.getQualifiedName())?java.lang.Boolean.TRUE:java.lang.Boolean.FALSE);
			}
			// Any other classifier yields FALSE.
			return java.lang.Boolean.FALSE;
		}
		
		/// <summary>
		/// Returns the instance itself, whereas NamespaceImpl returns its class object.
		/// </summary>
		public override object getDelegate() {
			return this;
		}
		
		public override java.lang.Class getImplClass() {
			return null;
		}
		
		public override object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v, object obj) {
			return v.visit(this, obj);
		}
		
		public override System.String ToString() {
			return this.getName();
		}
		
		/// <summary>
		/// Asks the bridge factory for a type over the same entity instead of copying fields.
		/// </summary>
		public override object MemberwiseClone() {
			return this.processor.getBridgeFactory().buildOclModelElementType(entity);
		}
		
		/// <summary>
		/// Two types are equal when their qualified names match or when both are null, so unlike
		/// conformsTo, two null names count as equal. An object of any other class is unequal.
		/// </summary>
		public  override System.Boolean Equals(object obj) {
			if (obj is OclModelElementTypeImpl) {
				OclModelElementTypeImpl modelElement = (OclModelElementTypeImpl)obj;
				System.String qName = modelElement.getQualifiedName();
				
				if (qName != null) return com.ms.vjsharp.lang.StringImpl.equals(qName, getQualifiedName());
				else if (getQualifiedName() != null) return false;
				else return true;
			}
			return false;
		}
		
		/// <summary>
		/// Reads incoming links first and child entities second, so a child property replaces a
		/// link property of the same name.
		/// </summary>
		private void  initialize() {
			Elrevia.Together.OpenAPI3.Model.Elements.Model modelAccess = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance();
			
			Elrevia.Together.OpenAPI3.Model.Elements.Entity[] incomingLinks = modelAccess.GetIncomingLinks(this.entity);
	
			for (int i = 0; i < incomingLinks.Length; i++) {
				System.String entityType = incomingLinks[i].getUniqueName().getMetaclass();
				// An incoming association end places this entity in an association. The
				// association's other ends become properties, and an attached association class
				// can add one more.
				if ("AssociationEnd".Equals(entityType)) {
					Elrevia.Together.OpenAPI3.Model.Elements.Entity source = (Elrevia.Together.OpenAPI3.Model.Elements.Entity) incomingLinks[i].Source;
					buildPropertyFromSourceLink(source);
					getPropertyFromAssocClass(source);
				}
				else if ("Association Link".Equals(entityType) || "KernelAssociation20".Equals(entityType)) {
					uk.ac.kent.cs.ocl20.semantics.bridge.Property prop = processor.getBridgeFactory().buildProperty(new com.tormera.modules.impl.ocl.gdmBridge.model.ReversedLink(incomingLinks[i]));
					if (prop != null)
						properties.put(prop.getName(), prop);
				}
			}
			
			//Now for children.
			Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration allChildren = entity.childEntities();
			
			while (allChildren.hasMoreElements()) {
				Elrevia.Together.OpenAPI3.Model.Elements.Entity ent = allChildren.next();
				System.String entityType = ent.getUniqueName().getMetaclass();
				// An association class connector child adds the other ends of its destination
				// association as properties.
				if (com.ms.vjsharp.lang.StringImpl.equals("AssociationClassConnectorAspect", entityType)) {
					buildPropertyFromSourceLink((Elrevia.Together.OpenAPI3.Model.Elements.Entity) ent.Destination);
				}
				else {
					// Each child is tried as a property, then as an operation, then as a generic
					// element. The first non-null factory result decides, and a child that matches
					// none is dropped.
					uk.ac.kent.cs.ocl20.semantics.bridge.Property prop = processor.getBridgeFactory().buildProperty(ent);
					if (prop != null) {
						properties.put(prop.getName(), prop);
					}
					else {
						uk.ac.kent.cs.ocl20.semantics.bridge.Operation op = processor.getBridgeFactory().buildOperation(ent);
						if (op != null) {
							this.getOperations().add(op);
						}
						else {
							uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement me = processor.getBridgeFactory().buildModelElement(ent);
							if (me != null)
								modelElements.put(me.getName(), me);
						}
					}
				}
			}
			isInitialized = true;
		}
		
		/// <summary>
		/// Adds a property for every association end of source except ends with no destination or
		/// ends pointing back at this entity. For an association A–B seen from A, only the end
		/// pointing to B becomes a property.
		/// </summary>
		private void  buildPropertyFromSourceLink(Elrevia.Together.OpenAPI3.Model.Elements.Entity source) {
			Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration otherAssoc = source.childEntities();
			while (otherAssoc.hasMoreElements()) {
				Elrevia.Together.OpenAPI3.Model.Elements.Entity e = otherAssoc.next();
				if (!"AssociationEnd".Equals(e.getUniqueName().getMetaclass()) || e.Destination == null || e.Destination.getUniqueName().getID() == entity.getUniqueName().getID())
					continue;
				uk.ac.kent.cs.ocl20.semantics.bridge.Property prop = processor.getBridgeFactory().buildProperty(e);
				if (prop != null) {
					properties.put(prop.getName(), prop);
				}
			}
		}
		
		/// <summary>
		/// The first association class connector whose source the factory turns into a property is
		/// added, and the search stops there.
		/// </summary>
		private void  getPropertyFromAssocClass(Elrevia.Together.OpenAPI3.Model.Elements.Entity source) {
			Elrevia.Together.OpenAPI3.Model.Elements.Entity[] links = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().GetIncomingLinks(source);
			for (int i = 0; i < links.Length; i++) {
				System.String metaclass = links[i].getUniqueName().getMetaclass();
				if ("AssociationClassConnectorAspect".Equals(metaclass)) {
					uk.ac.kent.cs.ocl20.semantics.bridge.Property prop = processor.getBridgeFactory().buildProperty(links[i].Source);
					if (prop != null) {
						properties.put(prop.getName(), prop);
						break;
					}
				}
			}
		}
		
		public virtual Elrevia.Together.OpenAPI3.Model.Elements.Entity getOwnedElement() {
			return entity;
		}
		
		/// <summary>
		/// Model links refer to this type by its fully qualified name.
		/// </summary>
		public virtual com.tormera.modules.impl.ocl.model.serialization.ModelLink.Type getReferenceType() {
			return com.tormera.modules.impl.ocl.model.serialization.ModelLink.Constants.BY_FQ_NAME;
		}
	}
}

/*
 * Turns one or more Together model container entities into an OCL namespace that the processor's
 * semantic bridge can search by name. The constructor's entity array is the only source of
 * content. The first lookupOwnedElement call with a non-null name fills the shared myModelElements
 * map through processModelElements, which walks the children of every entity. Children accepted by
 * ModelBridgeUtil.isClass become model elements, and child packages with the same name are merged
 * into one nested namespace. The full name is read from the first entity's $name property and then
 * cached.
 */
namespace com.tormera.modules.impl.ocl.gdmBridge {
	[com.ms.vjsharp.cor.JavaInterfaces("1;uk/ac/kent/cs/ocl20/semantics/bridge/Namespace;")]
	public class NamespaceImpl : uk.ac.kent.cs.ocl20.semantics.bridge.Namespace {
		/// <summary>
		/// Cached dotted name of the first entity; it stays null until getFullName reads it.
		/// </summary>
		private string fullName;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public java.util.Map myModelElements;
		/// <summary>
		/// Containers that together form this namespace; there is more than one when same-named
		/// packages are merged.
		/// </summary>
		private Elrevia.Together.OpenAPI3.Model.Elements.Entity[] entities;
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public uk.ac.kent.cs.ocl20.OclProcessor myProcessor;
		
		public NamespaceImpl(Elrevia.Together.OpenAPI3.Model.Elements.Entity[] entity, uk.ac.kent.cs.ocl20.OclProcessor processor):base(){
			myModelElements = new java.util.HashMap();
			myProcessor = processor;
			entities = entity;
		}
		
		/// <summary>
		/// Returns null for a null or unknown name. Class keys have spaces turned into underscores,
		/// so a class "My Class" is found as "My_Class".
		/// </summary>
		public virtual uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement lookupOwnedElement(string name) {
			if (name == null)
				return null;
			if (myModelElements.isEmpty())
				this.processModelElements();
			return (uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement) myModelElements.get(name);
		}
		
		/// <summary>
		/// The name is read only when the first entity exists and is non-null; each dot is then
		/// replaced by sep, so "a.b.c" with "::" gives "a::b::c".
		/// </summary>
		public virtual string getFullName(string sep) {
			if (fullName == null) {
				Elrevia.Together.OpenAPI3.Model.Elements.Entity[] ent = this.getEntities();
				if (ent.Length > 0 && ent[0] != null)
					fullName = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) ent[0]).getPropertyValue("$name");
			}
			return fullName.Replace(".", sep);
		}
		
		/// <summary>
		/// Asks the bridge factory for a namespace over the same entity array rather than copying
		/// this object's fields.
		/// </summary>
		public virtual object MemberwiseClone() {
			return this.myProcessor.getBridgeFactory().buildNamespace(this.getEntities());
		}
		
		public virtual string getName() {
			return this.getFullName("::");
		}
		
		/// <summary>
		/// The name is derived from the entities, so the given value is ignored.
		/// </summary>
		public virtual void  setName(string name) {
		}
		
		/// <summary>
		/// Returns the runtime class object of this instance rather than the instance itself.
		/// </summary>
		public virtual object getDelegate() {
			return com.ms.vjsharp.lang.ObjectImpl.getClass(this);
		}
		
		public virtual object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v, object obj) {
			return v.visit(this, obj);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public virtual Elrevia.Together.OpenAPI3.Model.Elements.Entity[] getEntities() {
			return entities;
		}
		
		/// <summary>
		/// Runs in two passes: first it registers classes and groups package children by name, then
		/// it builds one namespace per package group. Two containers that each hold a package
		/// "util" yield a single namespace built from both package entities.
		/// </summary>
		private void  processModelElements() {
			java.util.Map namespaces = new java.util.HashMap();
			for (int i = 0; i < this.getEntities().Length; i++) {
				// Each entity is cast to Container so that its direct children can be enumerated.
				Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration entEnum = ((Elrevia.Together.OpenAPI3.Model.Elements.Container) this.getEntities()[i]).children();
				while (entEnum.hasMoreElements()) {
					Elrevia.Together.OpenAPI3.Model.Elements.Entity ent = entEnum.next();
					if (ent == null)
						continue;
					System.String name = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) ent).getPropertyValue("$name");
					System.String metaclass = ((Elrevia.Together.OpenAPI3.Model.Elements.Element) ent).getUniqueName().getMetaclass();
					// Packages are only collected here, so that same-named packages from different
					// containers are combined after every container has been scanned.
					if (com.ms.vjsharp.lang.StringImpl.equals("Package", metaclass)) {
						java.util.Collection list = (java.util.Collection) namespaces.get(name);
						if (list == null) {
							list = new java.util.ArrayList();
							namespaces.put(name, list);
						}
						list.add(ent);
					}
					else if (ModelBridgeUtil.isClass(metaclass)) {
						name = com.ms.vjsharp.lang.StringImpl.replace(name, ' ', '_');
						myModelElements.put(name, myProcessor.getBridgeFactory().buildModelElement(ent));
					}
					else if (ent is Elrevia.Together.OpenAPI3.Model.Elements.ReferenceCollection) {
						Elrevia.Together.OpenAPI3.Model.Enums.EntityEnumeration innerChildren = ((Elrevia.Together.OpenAPI3.Model.Elements.Container) ent).childEntities();
						while (innerChildren.hasMoreElements()) {
							Elrevia.Together.OpenAPI3.Model.Elements.Entity entity = innerChildren.next();
							if (entity == null)
								continue;
							System.String name2 = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) entity).getPropertyValue("$name");
							System.String metaclass2 = ((Elrevia.Together.OpenAPI3.Model.Elements.Element) entity).getUniqueName().getMetaclass();
							if (ModelBridgeUtil.isClass(metaclass2)) {
								name2 = com.ms.vjsharp.lang.StringImpl.replace(name2, ' ', '_');
								myModelElements.put(name2, myProcessor.getBridgeFactory().buildModelElement(entity));
							}
						}
					}
				}
			}
			{
				java.util.Iterator namesIterator = namespaces.keySet().iterator();
				while (namesIterator.hasNext()) {
					System.String name = (System.String) namesIterator.next();
					// A class already registered under this name takes precedence over a package
					// with the same name.
					if (myModelElements.containsKey(name))
						continue;
					java.util.Collection packages = (java.util.Collection) namespaces.get(name);
					Elrevia.Together.OpenAPI3.Model.Elements.Entity[] ents = new Elrevia.Together.OpenAPI3.Model.Elements.Entity[packages.size()];
					ents = (Elrevia.Together.OpenAPI3.Model.Elements.Entity[]) packages.toArray(ents);
					myModelElements.put(name, myProcessor.getBridgeFactory().buildNamespace(ents));
				}
			}
		}
		
		public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Namespace getNamespace() {
			return null;
		}
		
		public virtual void  setNamespace(uk.ac.kent.cs.ocl20.semantics.bridge.Namespace namespace_Renamed) {
		}
		
		public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Environment getEnvironmentWithoutParents() {
			return null;
		}
		
		public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Environment getEnvironmentWithParents() {
			return null;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

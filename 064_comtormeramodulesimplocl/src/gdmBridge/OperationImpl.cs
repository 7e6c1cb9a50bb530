/*
 * Wraps a Together operation entity as an OCL operation whose name, static flag, return type and
 * parameters are read lazily from the entity's properties. A getter whose cached field is still
 * null calls initialize, which fills all four at once. Return and parameter types are resolved
 * through ModelBridgeUtil and are wrapped in a collection type when the multiplicity is not
 * single. The setters overwrite cached values, but initialize overwrites them again if another
 * getter triggers it later.
 */
namespace com.tormera.modules.impl.ocl.gdmBridge {
	[com.ms.vjsharp.cor.JavaInterfaces("2;uk/ac/kent/cs/ocl20/semantics/bridge/Operation;com/tormera/modules/impl/ocl/model/ModelEntityHolder;")]
	public class OperationImpl : uk.ac.kent.cs.ocl20.semantics.bridge.Operation, com.tormera.modules.impl.ocl.model.ModelEntityHolder {
		private Elrevia.Together.OpenAPI3.Model.Elements.Entity entity;
		private uk.ac.kent.cs.ocl20.semantics.bridge.Classifier returnType;
		/// <summary>
		/// Null until initialize runs; after that it is always an array, possibly empty.
		/// </summary>
		private uk.ac.kent.cs.ocl20.semantics.model.expressions.VariableDeclaration[] parameters = null;
		private System.String Name;
		/// <summary>
		/// Holds the static flag itself; null only means that initialize has not run yet.
		/// </summary>
		private java.lang.Boolean inited;
		private uk.ac.kent.cs.ocl20.OclProcessor processor;
		
		public OperationImpl(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity, uk.ac.kent.cs.ocl20.OclProcessor processor) {
			this.entity = null;
			this.returnType = null;
			this.Name = null;
			this.inited = null;
			this.processor = processor;
			this.entity = entity;
		}
		
		/// <summary>
		/// If initialize resolves the return type to null, each later call runs initialize again.
		/// </summary>
		public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Classifier getReturnType() {
			if (returnType == null)
				this.initialize();
			return returnType;
		}
		
		public virtual void  setReturnType(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier returnType) {
			this.returnType = returnType;
		}
		
		/// <summary>
		/// Asks the bridge factory for an operation over the same entity, so values set through
		/// setName or setReturnType are not part of the request.
		/// </summary>
		public virtual object MemberwiseClone() {
			return this.processor.getBridgeFactory().buildOperation(this.entity);
		}
		
		public virtual System.String getName() {
			if (Name == null)
				this.initialize();
			return Name;
		}
		
		/// <summary>
		/// A name set before initialize runs is overwritten if initialize is triggered later by
		/// getReturnType, getParameters or isStatic.
		/// </summary>
		public virtual void  setName(System.String name) {
			this.Name = name;
		}
		
		public virtual object getDelegate() {
			return com.ms.vjsharp.lang.ObjectImpl.getClass(this);
		}
		
		public virtual object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v, object obj) {
			// The cast selects the Operation overload of visit.
			return v.visit((uk.ac.kent.cs.ocl20.semantics.bridge.Operation) this, obj);
		}
		
		public virtual Elrevia.Together.OpenAPI3.Model.Elements.Entity getOwnedElement() {
			return entity;
		}
		
		public virtual uk.ac.kent.cs.ocl20.semantics.model.expressions.VariableDeclaration[] getParameters() {
			if (parameters == null)
				this.initialize();
			return parameters;
		}
		
		/// <summary>
		/// With no parameters this returns the shared empty list. Otherwise it returns the
		/// parameter types in declaration order, so op(a:Integer, b:String) gives [Integer,
		/// String].
		/// </summary>
		public virtual java.util.List getParameterTypes() {
			if (this.getParameters().Length == 0)
				return java.util.Collections.EMPTY_LIST;
			
			java.util.List types = new java.util.ArrayList(this.getParameters().Length + 1);
			
			for (int i = 0; i < this.getParameters().Length; i++) {
				types.add(this.getParameters()[i].getType());
			}
			
			return types;
		}
		
		public virtual System.Boolean isStatic() {
			if (inited == null)
				this.initialize();
			return inited.booleanValue();
		}
		
		public virtual com.tormera.modules.impl.ocl.model.serialization.ModelLink.Type getReferenceType() {
			// Model links refer to an operation by its plain name.
			return com.tormera.modules.impl.ocl.model.serialization.ModelLink.Constants.BY_NAME;
		}
		
		/// <summary>
		/// No type expression is provided for the return type.
		/// </summary>
		public virtual uk.ac.kent.cs.ocl20.semantics.model.expressions.TypeExp getReturnTypeExp() {
			return null;
		}
		
		private void  initialize() {
			this.Name = com.ms.vjsharp.lang.StringImpl.replace(((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).getPropertyValue("$name"), ' ', '_');
			// Only the presence of @Static is tested.
			this.inited = (((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).hasProperty("@Static")?java.lang.Boolean.TRUE:java.lang.Boolean.FALSE);
			System.String returnTypeID = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).getPropertyValue("$ReturnTypeRefElement");
			System.String returnTypeName = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).getPropertyValue("$ReturnTypeName");
			this.returnType = ModelBridgeUtil.getType(returnTypeName, returnTypeID, processor);
			System.String multiplicity = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).getPropertyValue("@multiplicity");
			System.Boolean unique = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).hasProperty("@isOrdered");
			System.Boolean ordered = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).hasProperty("@isUnique");
			// A multiplicity that is not single turns the return type into a collection of it, and
			// the ordered and unique flags choose the collection kind.
			if (!ModelBridgeUtil.isUnitaryMultiplicity(multiplicity, ordered, unique))
				this.returnType = ModelBridgeUtil.createCollection(returnType, ordered, unique, processor);
			
			java.util.Collection paramList = new java.util.ArrayList();
			// Each $Parameters entry carries subproperties that describe one parameter.
			Elrevia.Together.OpenAPI3.Model.Enums.PropertyEnumeration props = ((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap) this.entity).properties("$Parameters");
			while (props.hasMoreElements()) {
				Elrevia.Together.OpenAPI3.Model.Elements.Property prop = props.next();
				Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap sub = prop.getSubproperties();
				System.String paramName = com.ms.vjsharp.lang.StringImpl.replace(sub.getPropertyValue("$name"), ' ', '_');
				System.String paramTypeName = sub.getPropertyValue("$TypeRefElement");
				System.String paramTypeId = sub.getPropertyValue("$typeName");
				uk.ac.kent.cs.ocl20.semantics.bridge.Classifier paramType = ModelBridgeUtil.getType(paramTypeId, paramTypeName, processor);
				System.String paramMult = sub.getPropertyValue("@multiplicity");
				System.Boolean unique2 = sub.hasProperty("@isUnique");
				System.Boolean ordered2 = sub.hasProperty("@isOrdered");
				// A multi-valued parameter gets a collection type in the same way as the return
				// type.
				if (!ModelBridgeUtil.isUnitaryMultiplicity(paramMult, unique2, ordered2))
					paramType = ModelBridgeUtil.createCollection(paramType, unique2, ordered2, processor);
				
                // Each parameter becomes a variable declaration built from its name, its type and
                // this operation.
                uk.ac.kent.cs.ocl20.semantics.model.expressions.VariableDeclaration hroop = new AnonymousClassVariableDeclaration(paramName, paramType, this);
                paramList.add(hroop);
			}
			// The array is sized from the list and then filled from it, keeping declaration order.
			this.parameters = new uk.ac.kent.cs.ocl20.semantics.model.expressions.VariableDeclaration[paramList.size()];
			this.parameters = (uk.ac.kent.cs.ocl20.semantics.model.expressions.VariableDeclaration[]) paramList.toArray(this.parameters);
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString() {
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

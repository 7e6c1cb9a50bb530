/*
 * Adapts a model attribute entity to an OCL property. The constructor reads its unique, ordered,
 * derived, static and multiplicity markers. Later, getType resolves the element type and wraps it
 * in a collection when the multiplicity is not unitary. The resolved type is computed once and
 * cached, and serialization refers to the attribute by name.
 */
using System;
using java.lang;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using Elrevia.Together.OpenAPI3.Model.Elements;
using com.tormera.modules.impl.ocl.model.serialization;
namespace com.tormera.modules.impl.ocl.gdmBridge{[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/ocl/model/ModelEntityHolder;")]public class AttributePropertyImpl:com.tormera.modules.impl.ocl.gdmBridge.AbstractPropertyImpl,com.tormera.modules.impl.ocl.model.ModelEntityHolder{private com.tormera.modules.impl.ocl.model.serialization.ModelLink.Type referenceType;private uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type;private Elrevia.Together.OpenAPI3.Model.Elements.Entity attribute;private bool unique;private bool ordered;private bool collection;private bool derived;private bool derivedUnion;private bool staticAttribute;
#region Constructors
public AttributePropertyImpl(Elrevia.Together.OpenAPI3.Model.Elements.Entity attribute,uk.ac.kent.cs.ocl20.OclProcessor processor):
		base(processor)
{
bool unary=true;
this.type=null;
this.unique=false;
this.ordered=false;
this.collection=false;
this.derived=false;
this.attribute=attribute;
this.referenceType=com.tormera.modules.impl.ocl.model.serialization.ModelLink.Constants.BY_NAME;
// These flags depend only on whether the marker property exists, not on its value.
this.unique=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).hasProperty("@isUnique");
this.ordered=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).hasProperty("@isOrdered");
this.derived=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).hasProperty("@isDerived");
this.derivedUnion=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).hasProperty("@isDerivedUnion");
string multiplicity;
multiplicity=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).getPropertyValue("@multiplicity");
// XOR with true negates the check: when isUnitaryMultiplicity returns true the attribute is
// single-valued and collection is false, and otherwise collection is true.
this.collection=(com.tormera.modules.impl.ocl.gdmBridge.ModelBridgeUtil.isUnitaryMultiplicity(multiplicity,this.unique,this.ordered)^unary);
this.staticAttribute=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).hasProperty("@Static");
}
#endregion
#region Methods
public override uk.ac.kent.cs.ocl20.semantics.bridge.Classifier getType(){
if((object)this.type==null){
string outgoingTypeName;
// The type is looked up by its name together with the id of the element that defines it, and both
// are read from the attribute.
outgoingTypeName=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).getPropertyValue("$typeName");
string idOfTypeDefiningElement;
idOfTypeDefiningElement=((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.attribute).getPropertyValue("$TypeRefElement");
this.type=com.tormera.modules.impl.ocl.gdmBridge.ModelBridgeUtil.getType(outgoingTypeName,idOfTypeDefiningElement,this.getProcessor());
// The unique and ordered flags decide which collection kind ModelBridgeUtil.createCollection
// builds around the element type.
if(this.collection){
this.type=com.tormera.modules.impl.ocl.gdmBridge.ModelBridgeUtil.createCollection(this.type,this.unique,this.ordered,this.getProcessor());
}
}
return this.type;
}

/// <summary>
/// The argument is ignored, and the type is derived from the attribute in getType.
/// </summary>
public override void setType(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type){
}

public override object MemberwiseClone(){
// A clone is a new property built by the bridge factory from the same attribute, so the flags are
// read again and the cached type is dropped.
return this.getProcessor().getBridgeFactory().buildProperty(this.attribute);
}

public virtual Elrevia.Together.OpenAPI3.Model.Elements.Entity getOwnedElement(){
return this.attribute;
}
[com.ms.vjsharp.cor.JavaFlags(4)]
public override Elrevia.Together.OpenAPI3.Model.Elements.Entity getDefaultNameSource(){
return this.attribute;
}
public virtual com.tormera.modules.impl.ocl.model.serialization.ModelLink.Type getReferenceType(){
return this.referenceType;
}

public override bool isStatic(){
return this.staticAttribute;
}
#endregion
}}

/*
 * Exposes an association class entity as an OCL property. Its type is resolved from the entity's
 * own $name, and it is referenced by name when serialized.
 */
using System;
using java.lang;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using Elrevia.Together.OpenAPI3.Model.Elements;
using com.tormera.modules.impl.ocl.model.serialization;
namespace com.tormera.modules.impl.ocl.gdmBridge{[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/impl/ocl/model/ModelEntityHolder;")]public class AssociationClassPropertyImpl:com.tormera.modules.impl.ocl.gdmBridge.AbstractPropertyImpl,com.tormera.modules.impl.ocl.model.ModelEntityHolder{private uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type;private uk.ac.kent.cs.ocl20.OclProcessor processor;private Elrevia.Together.OpenAPI3.Model.Elements.Entity associationClass;private bool staticProperty;
#region Constructors
public AssociationClassPropertyImpl(Elrevia.Together.OpenAPI3.Model.Elements.Entity associationClass,uk.ac.kent.cs.ocl20.OclProcessor processor):
		base(processor)
{
// staticProperty is only ever set to false, so isStatic returns false for every instance.
this.type=null;
this.staticProperty=false;
this.associationClass=associationClass;
this.processor=processor;
}
#endregion
#region Methods
public override uk.ac.kent.cs.ocl20.semantics.bridge.Classifier getType(){
// The type is resolved on first use and cached, and the lookup is given both the entity's $name
// and the entity itself.
if((object)this.type==null){
this.type=com.tormera.modules.impl.ocl.gdmBridge.ModelBridgeUtil.getType(((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)this.associationClass).getPropertyValue("$name"),(Elrevia.Together.OpenAPI3.Model.Elements.Element)this.associationClass,this.getProcessor());
}
return this.type;
}

/// <summary>
/// The argument is ignored, so the type can only come from the model lookup in getType.
/// </summary>
public override void setType(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type){
}

public override object MemberwiseClone(){
// Builds a new property for the same entity through the bridge factory instead of copying fields,
// so the cached type is not carried over.
return this.getProcessor().getBridgeFactory().buildProperty(this.associationClass);
}

public virtual Elrevia.Together.OpenAPI3.Model.Elements.Entity getOwnedElement(){
return this.associationClass;
}
[com.ms.vjsharp.cor.JavaFlags(4)]
public override Elrevia.Together.OpenAPI3.Model.Elements.Entity getDefaultNameSource(){
return this.associationClass;
}
public virtual com.tormera.modules.impl.ocl.model.serialization.ModelLink.Type getReferenceType(){
return com.tormera.modules.impl.ocl.model.serialization.ModelLink.Constants.BY_NAME;
}

public override bool isStatic(){
return this.staticProperty;
}
#endregion
}}

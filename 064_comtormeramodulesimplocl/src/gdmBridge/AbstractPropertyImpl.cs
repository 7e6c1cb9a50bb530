/*
 * Shared base for model-backed OCL bridge properties. It keeps the processor and works out the
 * property name lazily from the entity that a subclass names as its source, while subclasses
 * supply the type, the static flag and cloning.
 */
using System;
using java.lang;
using com.ms.vjsharp.lang;
using com.ms.vjsharp;
using Elrevia.Together.OpenAPI3.Model.Elements;
using com.tormera.modules.impl.ocl.model.serialization;
namespace com.tormera.modules.impl.ocl.gdmBridge{[com.ms.vjsharp.cor.JavaInterfaces("1;uk/ac/kent/cs/ocl20/semantics/bridge/Property;")]public abstract class AbstractPropertyImpl:uk.ac.kent.cs.ocl20.semantics.bridge.Property{private uk.ac.kent.cs.ocl20.OclProcessor processor;private string name;
#region Constructors
public AbstractPropertyImpl(uk.ac.kent.cs.ocl20.OclProcessor processor){
this.processor=processor;
}
#endregion
#region Abstract Methods
public abstract new System.Object MemberwiseClone();
[com.ms.vjsharp.cor.JavaFlags(1028)]
public abstract Elrevia.Together.OpenAPI3.Model.Elements.Entity getDefaultNameSource();
public abstract uk.ac.kent.cs.ocl20.semantics.bridge.Classifier getType();
public abstract bool isStatic();
public abstract void setType(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type);
#endregion
#region Methods
public virtual string getName(){
// The name is looked up once and then cached. A null source leaves it null, so the lookup runs
// again on the next call, and calling setName with a non-null value skips the lookup entirely.
if(this.name==null){
Elrevia.Together.OpenAPI3.Model.Elements.Entity entity;
entity=this.getDefaultNameSource();
if((object)entity!=null){
// Spaces in the model name become underscores, so "unit price" becomes "unit_price".
this.name=com.ms.vjsharp.lang.StringImpl.replace(((Elrevia.Together.OpenAPI3.Model.Elements.PropertyMap)entity).getPropertyValue("$name"),' ','_');
}
}
return this.name;
}
public virtual void setName(string name){
this.name=name;
}
public virtual object getDelegate(){
return com.ms.vjsharp.lang.ObjectImpl.getClass((object)this);
}

public virtual object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v,object obj){
// The cast to Property selects the visitor's Property overload.
return v.visit((uk.ac.kent.cs.ocl20.semantics.bridge.Property)this,obj);
}
[com.ms.vjsharp.cor.JavaFlags(4)]
public virtual uk.ac.kent.cs.ocl20.OclProcessor getProcessor(){
return this.processor;
}

[com.ms.vjsharp.cor.JavaFlags(4227073)]
public override string ToString()
{
return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
}
#endregion
}}

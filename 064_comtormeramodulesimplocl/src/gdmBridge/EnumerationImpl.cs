/*
 * Presents a model enumeration entity as an OCL data type. The constructor wraps the entity in an
 * OclModelElementTypeImpl and registers built-in comparison and type-test operations. Operation
 * lookups fall back to that wrapped element, and property lookups go straight to it. Literals are
 * created on demand by lookupEnumLiteral and cached by name, and one enumeration conforms to
 * another only when their names match.
 */
using System;
using java.lang;
using java.util;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics.model.types;
using uk.ac.kent.cs.ocl20.semantics;
using uk.ac.kent.cs.ocl20;
namespace com.tormera.modules.impl.ocl.gdmBridge{[com.ms.vjsharp.cor.JavaInterfaces("1;uk/ac/kent/cs/ocl20/semantics/bridge/Enumeration_;")]public class EnumerationImpl:uk.ac.kent.cs.ocl20.semantics.bridge.DataTypeImpl,uk.ac.kent.cs.ocl20.semantics.bridge.Enumeration_{private uk.ac.kent.cs.ocl20.semantics.bridge.OclModelElementType modelElement;private java.util.Map literals;
#region Constructors
public EnumerationImpl(Elrevia.Together.OpenAPI3.Model.Elements.Entity entity,uk.ac.kent.cs.ocl20.OclProcessor processor):
		this(new com.tormera.modules.impl.ocl.gdmBridge.OclModelElementTypeImpl(entity,processor),processor)
{
}

private EnumerationImpl(uk.ac.kent.cs.ocl20.semantics.bridge.OclModelElementType modelElement,uk.ac.kent.cs.ocl20.OclProcessor processor):
		base(processor)
{
// The literal cache must exist before any lookup. It maps each name either to a literal or to null
// for a name already found to be missing.
this.literals=new java.util.HashMap();
this.modelElement=modelElement;
uk.ac.kent.cs.ocl20.semantics.bridge.BridgeFactory impl;
uk.ac.kent.cs.ocl20.semantics.model.types.TypeFactory type;
impl=processor.getBridgeFactory();
type=processor.getTypeFactory();
// Eight boolean operations are registered on the base type: = and <> against this enumeration and
// against OclAny, oclIsNew and oclIsUndefined with no arguments, and oclIsTypeOf and oclIsKindOf
// each taking a classifier.
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"=",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{this}));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"<>",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{this}));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"=",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{type.buildOclAnyType()}));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"<>",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{type.buildOclAnyType()}));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"oclIsNew",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[0]));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"oclIsUndefined",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[0]));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"oclIsTypeOf",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{type.buildClassifier()}));
base.getOperations().add(impl.buildOperation(type.buildBooleanType(),"oclIsKindOf",new uk.ac.kent.cs.ocl20.semantics.bridge.Classifier[]{type.buildClassifier()}));
}
#endregion
#region Methods
public override string getName(){
return this.modelElement.getName();
}

public override java.lang.Boolean conformsTo(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier t2){
// Only another enumeration with an equal, non-null name conforms, so two distinct instances built
// from the same entity conform to each other.
if(t2 is uk.ac.kent.cs.ocl20.semantics.bridge.Enumeration_){
string s1;
s1=this.getName();
if(s1!=null&&com.ms.vjsharp.lang.StringImpl.equals(s1,t2.getName())){
return java.lang.Boolean.TRUE;
}
}
return java.lang.Boolean.FALSE;
}
public virtual java.util.List getLiteral(){
java.util.List betterEnumLiterals;
betterEnumLiterals=new java.util.ArrayList();
// Returns a new list holding only the literals cached so far, which can include null entries for
// names that were looked up and not found.
betterEnumLiterals.addAll(this.literals.values());
return betterEnumLiterals;
}
public virtual void setLiteral(java.util.List literal){
}
///<summary>
/// Determines if an enumeration literal with the given name exists and returns it if it does.
/// @param name  an identifier to lookup.
/// @return an EnumLiteral representing the enumeration literal or null.</summary>
public virtual uk.ac.kent.cs.ocl20.semantics.bridge.EnumLiteral lookupEnumLiteral(string name){
// A miss is cached as null, so a second lookup of an unknown name returns null without asking the
// model element again.
if(!this.literals.containsKey(name)){
uk.ac.kent.cs.ocl20.semantics.bridge.Property property;
property=this.modelElement.lookupProperty(name);
if(property!=null){
uk.ac.kent.cs.ocl20.semantics.bridge.EnumLiteral betterEnumLiteral;
betterEnumLiteral=this.processor.getBridgeFactory().buildEnumLiteral(property);
betterEnumLiteral.setEnumeration(this);
this.literals.put(name,betterEnumLiteral);
}else{
this.literals.put(name,null);
}
}
return(uk.ac.kent.cs.ocl20.semantics.bridge.EnumLiteral)this.literals.get(name);
}
///<summary>
/// Returns a clone of this object.
/// @return a clone of this object.</summary>
public override object MemberwiseClone(){
// The clone wraps a clone of the model element, so its literal cache starts empty and the built-in
// operations are registered again.
return new EnumerationImpl((uk.ac.kent.cs.ocl20.semantics.bridge.OclModelElementType)this.modelElement.MemberwiseClone(),this.processor);
}
///<summary>
/// Retrieve the operation of name name and the provided types if it exists.
/// @param name  the name of the Operation
/// @param types  the types of the arguments
/// @return  the operation or null if it does not exist</summary>
public override uk.ac.kent.cs.ocl20.semantics.bridge.Operation lookupOperation(string name,java.util.List types){
uk.ac.kent.cs.ocl20.semantics.bridge.Operation result;
// The built-in operations from the constructor are searched first, so they take precedence over a
// model element operation with the same signature.
result=base.lookupOperation(name,types);
if(result==null){
result=this.modelElement.lookupOperation(name,types);
}
return result;
}

public override uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement lookupOwnedElement(string name){
// Owned elements are resolved as properties of the wrapped model element, not through the literal
// cache.
return this.lookupProperty(name);
}

public override uk.ac.kent.cs.ocl20.semantics.bridge.Property lookupProperty(string name){
return this.modelElement.lookupProperty(name);
}

public override object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v,object obj){
return v.visit(this,obj);
}
#endregion
}}

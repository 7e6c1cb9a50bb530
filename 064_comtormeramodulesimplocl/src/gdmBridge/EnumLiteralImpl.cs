/*
 * Represents an enumeration literal as a thin wrapper over a property. The name and type are read
 * from that property and written back to it, and the owning enumeration is attached separately
 * through setEnumeration.
 */
using java.lang;
using com.ms.vjsharp.lang;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.semantics;
namespace com.tormera.modules.impl.ocl.gdmBridge{[com.ms.vjsharp.cor.JavaInterfaces("1;uk/ac/kent/cs/ocl20/semantics/bridge/EnumLiteral;")]public class EnumLiteralImpl:uk.ac.kent.cs.ocl20.semantics.bridge.EnumLiteral{private uk.ac.kent.cs.ocl20.semantics.bridge.Enumeration_ enumeration;private uk.ac.kent.cs.ocl20.semantics.bridge.Property property;
#region Constructors
public EnumLiteralImpl(uk.ac.kent.cs.ocl20.semantics.bridge.Property property){
this.property=property;
}
#endregion
#region Methods
public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Enumeration_ getEnumeration(){
return this.enumeration;
}

public virtual void setEnumeration(uk.ac.kent.cs.ocl20.semantics.bridge.Enumeration_ enumeration){
this.enumeration=enumeration;
}

public virtual new object MemberwiseClone(){
// The copy shares the same property object but starts with no enumeration set.
return new EnumLiteralImpl(this.property);
}

public virtual string getName(){
return((uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement)this.property).getName();
}

/// <summary>
/// Renaming writes through to the wrapped property, so anything else holding that property sees the
/// new name.
/// </summary>
public virtual void setName(string name){
((uk.ac.kent.cs.ocl20.semantics.bridge.ModelElement)this.property).setName(name);
}

public virtual object getDelegate(){
return com.ms.vjsharp.lang.ObjectImpl.getClass((object)this);
}

public virtual uk.ac.kent.cs.ocl20.semantics.bridge.Classifier getType(){
return this.property.getType();
}

public virtual void setType(uk.ac.kent.cs.ocl20.semantics.bridge.Classifier type){
this.property.setType(type);
}

public virtual object accept(uk.ac.kent.cs.ocl20.semantics.SemanticsVisitor v,object obj){
// The cast selects the visitor's EnumLiteral overload.
return v.visit((uk.ac.kent.cs.ocl20.semantics.bridge.EnumLiteral)this,obj);
}

public virtual bool isStatic(){
// Literals report themselves as static for every instance.
return true;
}

[com.ms.vjsharp.cor.JavaFlags(4227073)]
public override string ToString()
{
return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
}
#endregion
}}

/*
 * Supplies the runtime behaviour that synthesized OCL code uses for internal model elements and
 * enumeration literals: mapping between property names and getter names, plus the standard
 * operations for equality, type tests, undefined checks, casts and allInstances. Type tests
 * compare runtime .NET types, and OclModelElement_oclIsTypeOf first unwraps
 * OclModelElementTypeImpl arguments to their implementation class. Several operations return fixed
 * results: oclIsNew is always false, oclAsType returns its first argument, and allInstances yields
 * an empty set.
 */
using System;
using uk.ac.kent.cs.ocl20.semantics.bridge;
using uk.ac.kent.cs.ocl20.synthesis;
using uk.ac.kent.cs.ocl20.standard.lib;
using uk.ac.kent.cs.ocl20.standard;
using elrevia.alrera.ocl.utils;

namespace com.tormera.modules.impl.ocl.gdmBridge
{
	/// <summary>
	/// Model implementation adapter for the elements of the internal model.
	/// </summary>
	/// <since>ECLIPSE-1.0-I20040114</since>  
	public class GDMImplementationAdapter : ModelImplementationAdapter
	{		
		public virtual object getImpl(ModelElement me)
		{
			/*
			* Returns null because the synthesized results (validation code)
			* needs access to the current model element -this is used
			* for constraints on an element.
			*/
			return null;
		}
    
		public virtual string getGetterName(string property_name)
		{ 
			// Uppercases only the first character and adds the prefix, so "name" becomes
			// "getName"; an empty name makes Substring(0, 1) throw.
			return "get" + 
				property_name.Substring( 0, 1 ).ToUpper() + property_name.Substring( 1 ) ;
		}
    
		public virtual string getSetterName(string property_name)
		{
			return null;
		}
    
		public virtual string getModelPropertyName(string getter)
		{
			// Reverses getGetterName by dropping the first three characters, whatever they are,
			// and lowercasing the next one, so "getName" gives "name"; a getter of three
			// characters or fewer makes a Substring call throw.
			String name = getter.Substring(3);
			return name.Substring( 0, 1 ).ToLower() + name.Substring( 1 );
		}
    
		public virtual object getEnumLiteralValue(EnumLiteral enumLit)
		{
			return null;
		}
    
		public virtual string getEnumLiteralValue(string @enum,string enumLit)
		{
			return null;
		}
    
		public virtual bool OclModelElement_equalTo(System.Object o1,System.Object o2)
		{
			return o1.Equals(o2);
		}
    
		public virtual bool OclModelElement_oclIsNew(System.Object o1)
		{
			return false;
		}
    
		public virtual bool OclModelElement_oclIsUndefined(System.Object o1)
		{
			// Both a null reference and the OCL library's undefined value count as undefined.
			return (o1 == null || o1 is OclUndefined);
		}
    
		public virtual System.Object OclModelElement_oclAsType(System.Object o1,System.Object o2)
		{
			return o1;
		}
    
		public virtual bool OclModelElement_oclIsTypeOf(System.Object o1,System.Object o2)
		{
			// Bridge type arguments are replaced by whatever getImplClass returns, and only then
			// are the runtime types compared; the match must be exact, so subtypes do not count.
			if(o1 is OclModelElementTypeImpl) {
				o1 = ((OclModelElementTypeImpl)o1).getImplClass();
			}
			if(o2 is OclModelElementTypeImpl) {
				o2 = ((OclModelElementTypeImpl)o2).getImplClass();
			}
			return o1.GetType() == o2.GetType();
		}
    
		public virtual bool OclModelElement_oclIsKindOf(System.Object o1,System.Object o2)
		{
			// True when o1's runtime type is the same as, or derives from, o2's runtime type.
			System.Type t1 = o1.GetType() ;
			System.Type t2 = o2.GetType() ;
			return t2.IsAssignableFrom( t1 ) ;
		}
    
		public virtual java.util.Set OclModelElement_allInstances(object o1)
		{
			// A new empty set is returned on every call, so allInstances over a model element
			// yields no elements.
			return new LinkedHashSet() ;
		}

		public virtual bool EnumLiteral_equalTo(object e1, object e2)
		{
			// Two literals are equal only when their enumerations are equal and their names match;
			// arguments that are not literals give false, not a reference comparison.
			if (e1 is EnumLiteral && e2 is EnumLiteral)
			{
				EnumLiteral el1 = (EnumLiteral) e1;
				EnumLiteral el2 = (EnumLiteral) e2;

				Enumeration_ enum1 = el1.getEnumeration();
				Enumeration_ enum2 = el2.getEnumeration();
        
				if (!enum1.Equals(enum2))
				{
					return false;
				}

				return el1.getName().Equals(el2.getName());
            
			}
			return false;
		}
    
		public virtual bool EnumLiteral_oclIsNew(System.Object o1)
		{
			return false;
		}
    
		public virtual bool EnumLiteral_oclIsUndefined(System.Object o1)
		{
			// Unlike the model element version, only null counts as undefined here.
			return o1 == null;
		}
    
		public virtual System.Object EnumLiteral_oclAsType(System.Object o1,System.Object o2)
		{
			return o1;
		}
    
		public virtual bool EnumLiteral_oclIsTypeOf(System.Object o1,System.Object o2)
		{
			return o1.GetType() == o2.GetType();
		}
    
		public virtual bool EnumLiteral_oclIsKindOf(System.Object o1,System.Object o2)
		{
			System.Type t1 = o1.GetType();
			System.Type t2 = o2.GetType();
			return t1.IsAssignableFrom(t2);
		}
    
		public virtual java.util.Set EnumLiteral_allInstances(System.Object o1)
		{
			return new LinkedHashSet() ;
		}
	}
}

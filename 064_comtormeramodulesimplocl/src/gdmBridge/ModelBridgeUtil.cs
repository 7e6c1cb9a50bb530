using System;
using uk.ac.kent.cs.ocl20;
using bridge = uk.ac.kent.cs.ocl20.semantics.bridge;
using openApi = Elrevia.Together.OpenAPI3;

namespace com.tormera.modules.impl.ocl.gdmBridge
{	
	/// <since>ECLIPSE-1.0-I20040114</since>  
	public class ModelBridgeUtil
	{
		public const string STEREOTYPE_ENUMERATION = "enumeration";

		/// <summary>
		/// These are matched as exact strings, so "0..*" counts as multiple.
		/// </summary>
		private static readonly string[] UNITARY_MULTIPLICITIES = new string[]{ "0..1", "1..1", "1" };
		/// <summary> Returns true if the multiplicity is not multiple.
		/// </summary>
		/// <param name="multiplicity">The multiplicity definition.
		/// </param>
		/// <param name="isUnique">True if the isUnique property is set to true.
		/// </param>
		/// <param name="isOrdered">True if the isOrdered property is set to true.
		/// </param>
		/// <returns> True if it is unitary.
		/// </returns>
		/// <since>  ECLIPSE-1.0-I20040114
		/// </since>
		public static bool isUnitaryMultiplicity(string multiplicity, bool isUnique, bool isOrdered )
		{
			// When no multiplicity is given, a unique or ordered flag alone implies a collection.
			// For example, null with isOrdered true returns false.
			if( multiplicity == null || "".Equals( multiplicity ) ){
				return !( isUnique || isOrdered );
			}
			for (int n = 0; n < UNITARY_MULTIPLICITIES.Length; n++)
			{
				if (multiplicity.Equals(UNITARY_MULTIPLICITIES[n]))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary> Creates a Collection according to the given information.
		/// </summary>
		/// <param name="collectionType">the type of the collection objects.
		/// </param>
		/// <param name="isUnique">If it has unique objects (no repeated).
		/// </param>
		/// <param name="isOrdered">if it is ordered.
		/// </param>
		/// <param name="processor">the processor to use the factory.
		/// </param>
		/// <returns> either a set, bag, orderedset or sequence.
		/// </returns>
		/// <since>  ECLIPSE-1.0-I20040114
		/// </since>
		public static bridge.Classifier createCollection(bridge.Classifier collectionType,  bool isUnique, bool isOrdered, OclProcessor processor)
		{
			if (isUnique && isOrdered)
			{
				return processor.getTypeFactory().buildOrderedSetType(collectionType);
			}
			else if (isUnique)
			{
				return processor.getTypeFactory().buildSetType(collectionType);
			}
			else if (isOrdered)
			{
				return processor.getTypeFactory().buildSequenceType(collectionType);
			}
			else
			{
				return processor.getTypeFactory().buildBagType(collectionType);
			}
		}

		/// <summary> Returns the OCL2.0 bridge type representing the received type.
		/// </summary>
		/// <param name="type">This referes to the UML semantics. This param is the UML type name as String.
		/// </param>
		/// <param name="referencedElementUIN">the uniqueName of the element that could be referenced by the type.
		/// </param>
		/// <param name="processor">the processor one to get a factory to create the bridge.
		/// </param>
		/// <returns> the OCL2.0 bridge type.
		/// </returns>
		/// <since>  ECLIPSE-1.0-I20040114
		/// </since>
		public static bridge.Classifier getType(string type, string referencedElementUIN, OclProcessor processor)
		{
			// This overload returns null for a null type name, whereas the element overload maps
			// null to void.
			if( type == null )
				return null;
			// The unique name is looked up in the model; a null name gives a null element.
			openApi.Model.Elements.Element referencedElement = referencedElementUIN == null ? 
				null : openApi.Model.Elements.ModelAccess.getInstance().findElement( referencedElementUIN );
			return ModelBridgeUtil.getType( type, referencedElement, processor);
		}
    
		/// <summary>
		/// Gets the type as a classifier of a type and a referenced entity.
		/// </summary>
		/// <param name="type">A reference to get the type. If it is not a common type, the referenced
		///                     element will be the simple used in order to build the type.</param>
		/// <param name="referencedElement">A referenced element used to create user defined types.</param>
		/// <param name="processor">contains the factory to create the bridge.</param>
		/// <returns>The corresponding bridge from the type.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public static bridge.Classifier getType(string type, openApi.Model.Elements.Element referencedElement, OclProcessor processor)
		{
			// Names are matched case-sensitively and in several spellings.
			if( "Boolean".Equals( type ) 
				|| "java.lang.Boolean".Equals( type )
				|| "boolean".Equals( type )
				|| "System.Boolean".Equals( type ) ){
				return processor.getTypeFactory().buildBooleanType();
			}else if( "Integer".Equals( type )
				|| "java.lang.Integer".Equals( type )
				|| "int".Equals( type ) 
				|| "Long".Equals( type )
				|| "java.lang.Long".Equals( type )
				|| "long".Equals( type )
				|| "System.Byte".Equals( type ) 
				|| "Byte".Equals( type )
				|| "byte".Equals( type )
				|| "System.SByte".Equals( type ) 
				|| "SByte".Equals( type )
				|| "sbyte".Equals( type )
				|| "System.Int32".Equals( type )
				|| "Int32".Equals( type )
				|| "System.UInt32".Equals( type )
				|| "UInt32".Equals( type )
				|| "uint".Equals( type )
				|| "System.Int16".Equals( type )
				|| "Int16".Equals( type )
				|| "System.UInt16".Equals( type ) 
				|| "short".Equals( type )
				|| "Short".Equals( type )
				|| "UInt16".Equals( type ) 
				|| "ushort".Equals( type ) 
				|| "System.Int64".Equals( type ) 
				|| "Int64".Equals( type )
				|| "System.UInt64".Equals( type ) 
				|| "UInt64".Equals( type )
				|| "ulong".Equals( type ) ){
				return processor.getTypeFactory().buildIntegerType();
			}else if ( "Real".Equals( type )
				|| "System.Single".Equals( type )
				|| "Single".Equals( type )	){
				return processor.getTypeFactory().buildRealType();
			}else if( "Float".Equals( type ) 
				|| "java.lang.Float".Equals( type ) 
				|| "float".Equals( type ) 
				|| "decimal".Equals( type ) 
				|| "System.Decimal".Equals( type )
				|| "Decimal".Equals( type )){
				return processor.getTypeFactory().buildRealType();
			}else if( "Double".Equals( type ) 
				|| "java.lang.Double".Equals( type )
				|| "double".Equals( type )
				|| "System.Double".Equals( type ) ){
				return processor.getTypeFactory().buildRealType();
			}else if( "String".Equals( type ) 
				|| "java.lang.String".Equals( type ) 
				|| "System.String".Equals( type ) 
				|| "string".Equals( type ) ){
				return processor.getTypeFactory().buildStringType();
			}else if( "Set".Equals( type ) ){
				// Untyped collection names get a generic element classifier.
				return processor.getTypeFactory().buildSetType( processor.getTypeFactory().buildClassifier() );
			}else if( "List".Equals( type ) ){
				return processor.getTypeFactory().buildSequenceType( processor.getTypeFactory().buildClassifier() );
			}else if( "Collection".Equals( type ) ){
				return processor.getTypeFactory().buildBagType( processor.getTypeFactory().buildClassifier() );
			}
			else if( "void".Equals( type ) || type == null || type.Trim().Length == 0 ){
				return processor.getTypeFactory().buildVoidType();
			}
			// Any other name is resolved from the referenced element by the processor's bridge
			// factory; the name itself is not used here.
			return processor.getBridgeFactory().buildClassifier( referencedElement );
		}

		/// <summary> Returns true if the metadata class mentioned is a Class.
		/// </summary>
		/// <param name="metaclass">The metaclass.
		/// </param>
		/// <returns> True if a Class, interface or association class.
		/// </returns>
		/// <since>  ECLIPSE-1.0-I20040114
		/// </since>
		public static bool isClass(string metaclass)
		{
			// Class, interface and association class metaclasses, in both naming forms, count as
			// classes.
			return "Class20".Equals( metaclass ) 
				|| "Class".Equals( metaclass ) 
				|| "Interface".Equals( metaclass )
				|| "Interface20".Equals( metaclass )
				|| "AssociationClass".Equals( metaclass );
		}
	}
}

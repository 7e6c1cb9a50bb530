using System;
using uk.ac.kent.cs.ocl20;
using uk.ac.kent.cs.ocl20.semantics;
using bridge = uk.ac.kent.cs.ocl20.semantics.bridge;
using openApi = Elrevia.Together.OpenAPI3;

namespace com.tormera.modules.impl.ocl.gdmBridge
{
	
	/// <summary>
	/// Creates objects representing elements of internal model
	/// from semantics of OCL 2.0 metamodel.
	/// </summary>
	/// <since>ECLIPSE-1.0-I20040114</since>  
	public class GDMBridgeFactory : bridge.BridgeFactoryImpl
	{
		private static string NO_INITIAL_VALUE;

		public GDMBridgeFactory(OclProcessor proc):base(proc)
		{
		}


		/// <summary>
		/// Creates an OCL model element type from a model entity whose
		/// metaclass is a class.
		/// </summary>
		/// <param name="type">The model entity.</param>
		/// <returns>
		///  Ref to the OCL 2.0 Semantic Bridge object created -- null is returned 
		///  if the parameter was found to be null or to not be a class entity.
		/// </returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.OclModelElementType buildOclModelElementType(object type)
		{ 
			// Anything that is not an entity, null included, yields null, and so does an entity
			// whose metaclass is not one of the class metaclasses accepted by
			// ModelBridgeUtil.isClass.
			if (type is openApi.Model.Elements.Entity ) {
				openApi.Model.Elements.Entity entity = (openApi.Model.Elements.Entity)type;
				if( ModelBridgeUtil.isClass( entity.getUniqueName().getMetaclass()) ){
					return new OclModelElementTypeImpl(entity,processor) ;
				}
			}
			return null ;
		}
    
		/// <summary>
		/// Builds a Enumeration type from a model enumeration.
		/// </summary>
		/// <param name="enumeration">The model enumeration entity.</param>
		/// <returns>returns the enumeration type or null if the parameter is not an entity.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.Enumeration_ buildEnumeration(System.Object enumeration)
		{
			if (enumeration is openApi.Model.Elements.Entity){
				return new EnumerationImpl((openApi.Model.Elements.Entity)enumeration,processor);
			}
			return null;
		}
    
		/// <summary>
		/// Creates an Enumeration literal from a bridge property.
		/// </summary>
		/// <param name="property">The bridge property.</param>
		/// <returns>the enumeration literal or null if the parameter is not a property</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.EnumLiteral buildEnumLiteral(System.Object property)
		{
			if (property is bridge.Property){
				return new EnumLiteralImpl((bridge.Property)property);
			}
			return null;
		}
    
		/// <summary>
		/// Creates a bridge object from a model classifier.
		/// </summary>
		/// <param name="classifier">the model classifier.</param>
		/// <returns>the bridge object with the semantic information from the model
		/// classifier. The dynamic type of the bridge classifier depends on the model
		/// classifier type.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.Classifier buildClassifier(System.Object classifier)
		{ 
			if( classifier is openApi.Model.Elements.Entity ){
				openApi.Model.Elements.Entity entity = (openApi.Model.Elements.Entity)classifier ;
				String qname = entity.getPropertyValue( "$qualified_name" );
				String metaclass = entity.getUniqueName().getMetaclass() ;
				String stereotype = entity.getPropertyValue( "@stereotype" );
				// An entity without a qualified name is rejected even when its metaclass is a
				// class.
				if( qname != null && ModelBridgeUtil.isClass( metaclass ) ){
					// Only the qualified names listed here map to OCL primitives, for example
					// "System.Int64" to Integer; any other class becomes an enumeration or a model
					// element type.
					if( "java.lang.String".Equals( qname ) 
						|| "System.String".Equals( qname ) ){
						return processor.getTypeFactory().buildStringType();
					}else if( "java.lang.Integer".Equals( qname ) 
						|| "System.Int32".Equals( qname )
						|| "System.UInt32".Equals( qname )
						|| "System.Int16".Equals( qname )
						|| "System.UInt16".Equals( qname )
						|| "System.Int64".Equals( qname )
						|| "System.UInt64".Equals( qname )
						|| "System.Byte".Equals( qname )
						|| "System.SByte".Equals( qname ) ){
						return processor.getTypeFactory().buildIntegerType();
					}else if( "java.lang.Boolean".Equals( qname )
						|| "System.Boolean".Equals( qname ) ){
						return processor.getTypeFactory().buildBooleanType();
					}else if( ModelBridgeUtil.STEREOTYPE_ENUMERATION.Equals( stereotype ) ){
						return this.buildEnumeration( entity );
					}else{
						return this.buildOclModelElementType( entity );
					}
				}
			}
			return null ;
		}
    
		/// <summary>
		/// Creates a bridge namespace object from the context passed.
		/// </summary>
		/// <param name="context">the context. It could be a model element or a namespace
		/// (<code>Model</code> or <code>Entity[]</code>).</param>
		/// <returns>the return depends on the context passed. If it is a model element, a
		/// namespace representing the context model is returned. Other way, a namespace
		/// representing all the entities from the array is created and returned. If the
		/// context passed is not supported, this method returns null.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.Namespace buildNamespace(System.Object context)
		{
			// Only a Model or an Entity array is accepted; any other context yields null.
			if ( context is openApi.Model.Elements.Model ){
				return new ModelNamespaceImpl((openApi.Model.Elements.Model)context,processor);
			}else if (context is openApi.Model.Elements.Entity[]){
				return new NamespaceImpl((openApi.Model.Elements.Entity[])context,processor);
			}
			return null;
		}
    
		/// <summary>
		/// Creates a bridge property from a model property.
		/// </summary>
		/// <param name="property">The model property. It could be an attribute, an association
		/// or a reversed link.</param>
		/// <returns>the bridge property containing the relevant information from
		/// the model property.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.Property buildProperty(System.Object property)
		{ 
			// A ReversedLink is unwrapped to its link entity, and isReversed records which end is
			// navigated.
			if( property is openApi.Model.Elements.Entity 
				|| property is model.ReversedLink ){
				bool isReversed = property is model.ReversedLink ;
				openApi.Model.Elements.Entity propertyEntity = isReversed ? 
					((model.ReversedLink)property).getLink() 
					: (openApi.Model.Elements.Entity) property ;
				String metaclass = propertyEntity.getUniqueName().getMetaclass();

				openApi.Model.Elements.MetaInfo metaInfo = Elrevia.Together.InternalAPI.Util.MetaInfoUtils.GetMetaInfo( propertyEntity );
				// A reversed link navigates to the Source end and a plain link to the Destination
				// end. If that end is not an entity, control falls through to the metaclass checks
				// below.
				if( "Category_Link".Equals(metaInfo.TheMetaCategory) ){
					openApi.Model.Elements.Entity toEntity ;
					if( isReversed ){
						toEntity = ((openApi.Model.Elements.Link)propertyEntity).Source as openApi.Model.Elements.Entity ;
					}else{
						toEntity = ((openApi.Model.Elements.Link)propertyEntity).Destination as openApi.Model.Elements.Entity ;
					}
					if( toEntity != null){
						return new LinkPropertyImpl( propertyEntity, toEntity, processor, isReversed ) ;
					}
				}


				// A reversed link that could not become a link property yields null rather than an
				// association class or attribute property.
				if( isReversed )
					return null ;
				// An association class is tested before attributes, so it is never built as an
				// attribute property.
				if( "AssociationClass".Equals(metaclass) ){
					return new AssociationClassPropertyImpl( propertyEntity, processor ) ;
				}				
				// Both attribute metaclass names are accepted.
				if( "Attribute".Equals(metaclass) || "Property20".Equals(metaclass) ){
					return new AttributePropertyImpl( propertyEntity, processor );
				}
			}
			return null ;
		}
    
		/// <summary>
		/// Creates a bridge operation from a model operation.
		/// </summary>
		/// <param name="operation">The mode operation or method.</param>
		/// <returns>The bridge operation from the model operation, or
		///  null in case the element is not an operation.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.Operation buildOperation(System.Object operation)
		{ 
			if( operation is openApi.Model.Elements.Entity ){
				openApi.Model.Elements.Entity entity = (openApi.Model.Elements.Entity)operation ;
				String metaclass = entity.getUniqueName().getMetaclass() ;
				// Both operation metaclass names are accepted; other entities yield null.
				if( "Operation".Equals(metaclass) || "Operation20".Equals(metaclass) ){
					return new OperationImpl( entity, processor );
				}
			}
			return null ;
		}
	}
}

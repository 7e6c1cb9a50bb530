using uk.ac.kent.cs.ocl20;
using bridge = uk.ac.kent.cs.ocl20.semantics.bridge;
using openApi = Elrevia.Together.OpenAPI3;

namespace com.tormera.modules.impl.ocl.gdmBridge
{
	using System;
	using ModelLink = com.tormera.modules.impl.ocl.model.serialization.ModelLink;
	using Elrevia.Together.InternalAPI.Util;
	
	/// <summary>
	/// Represents the association roles. This implementation is valid
	/// only for the UML associations, aggregations and association member
	/// ends.
	/// </summary>
	/// <since>ECLIPSE-1.0-I20040114</since>  
	public class LinkPropertyImpl:AbstractPropertyImpl, com.tormera.modules.impl.ocl.model.ModelEntityHolder
	{    
		/// <summary>
		/// The cached type of this property.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private bridge.Classifier type = null;
    
		/// <summary>
		/// The model element at the navigated end.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private openApi.Model.Elements.Entity destination;
    
		/// <summary>
		/// The link or association end this property comes from.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private openApi.Model.Elements.Entity link;
    
		/// <summary>
		/// How this property is referenced.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private ModelLink.Type referenceType ;
    
		/// <summary>
		/// Set when the link end is marked as unique.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private bool isUnique = false ;
    
		/// <summary>
		/// Set when the link end is marked as ordered.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private bool isOrdered = false;
    
		/// <summary>
		/// Set when the multiplicity is not unitary.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private bool isCollection = false;
    
		/// <summary>
		/// A boolean specifying if the link is reversed. This implies that the
		/// link is an implicit link (no real link exists) and the navigation
		/// is made using the source element instead the destination element.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		private bool isReversed ;
    
		/// <summary>
		/// Never changed after this, so isStatic always returns false.
		/// </summary>
		private bool isStaticProperty = false;
    
    
		/// <summary>
		/// LinkPropertyImpl object creator.
		/// </summary>
		/// <param name="link"></param>
		/// <param name="destination"></param>
		/// <param name="processor"></param>
		/// <param name="reversed"></param>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public LinkPropertyImpl(openApi.Model.Elements.Entity link, openApi.Model.Elements.Entity destination, OclProcessor processor, bool reversed):base(processor)
			
		{ 
			// The name, reference type, uniqueness, ordering and collection flag all come from the
			// link's properties; the type is resolved later in getType.
			this.destination = destination ;
			
			this.link = link;
			
			this.isReversed = reversed ;

			String metaclass = link.getUniqueName().getMetaclass();

			String role = null ;
			String multiplicityPropertyName ;
			String isUniquePropertyName = null;
			String isOrderedPropertyName = null;
			// An association end carries its own role and cardinality whether or not it is
			// reversed. It has no ordered or unique property, so both flags stay false.
			if( "AssociationEnd".Equals(metaclass) ){
				role = ((openApi.Model.Elements.PropertyMap)link).getPropertyValue( "@role" );
				this.referenceType = ModelLink.Constants.BY_ASSOCIATION_END_ROLE ;
				multiplicityPropertyName = "@cardinality" ;
			}else if( !isReversed ){
				role = ((openApi.Model.Elements.PropertyMap)link).getPropertyValue( "@supplierRole" );
				this.referenceType = ModelLink.Constants.BY_LINK_SUPPLIER_ROLE ;
				multiplicityPropertyName = "@supplierCardinality" ;
				isOrderedPropertyName = "@supplierIsOrdered";
				isUniquePropertyName = "@supplierIsUnique";				 
			}else{
				role = ((openApi.Model.Elements.PropertyMap)link).getPropertyValue( "@clientRole" );
				this.referenceType = ModelLink.Constants.BY_LINK_CLIENT_ROLE ;
				multiplicityPropertyName = "@clientCardinality" ;
				isOrderedPropertyName = "@clientIsOrdered";
				isUniquePropertyName = "@clientIsUnique";				 
			}

			// A blank role counts as no role. The reference type then becomes BY_NAME, replacing
			// the one chosen above.
			if( role!=null && "".Equals( role.Trim() ) ){
				role = null ;
			}
			// Spaces are not allowed in an OCL identifier, so "home address" becomes
			// "home_address".
			setName( role == null ? null : role.Replace( ' ', '_' )  );                
			if( role == null ){
				this.referenceType = ModelLink.Constants.BY_NAME ;
			}
                       
			String multiplicity = ((openApi.Model.Elements.PropertyMap)link).getPropertyValue( multiplicityPropertyName );        
			if( isUniquePropertyName!=null ){
				String isUniqueStr = ((openApi.Model.Elements.PropertyMap)link).getPropertyValue( isUniquePropertyName );
				// Only the exact string bool.TrueString ("True") sets the flag; "true" leaves it
				// false.
				this.isUnique = isUniqueStr!=null && bool.TrueString.Equals( isUniqueStr );
			}
			if( isOrderedPropertyName!=null ){
				String isOrderedStr = ((openApi.Model.Elements.PropertyMap)link).getPropertyValue( isOrderedPropertyName );
				this.isOrdered = isOrderedStr!=null && bool.TrueString.Equals( isOrderedStr );
			}
			// This must run after isUnique and isOrdered are set. With no cardinality, either flag
			// makes the property a collection.
			this.isCollection= !ModelBridgeUtil.isUnitaryMultiplicity( multiplicity, isUnique, isOrdered );
            


		}
    
		/// <summary>
		/// Creates a copy of this property.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override object MemberwiseClone()
		{
			// The copy is rebuilt from the link data, so its flags are read again and its type is
			// not carried over.
			return new LinkPropertyImpl(this.link, this.destination, getProcessor(),this.isReversed);
		}
    
		/// <summary>
		/// Gets the default source for naming the attribute.
		/// </summary>
		/// <returns>The default source for naming the attribute.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override openApi.Model.Elements.Entity getDefaultNameSource()
		{
			return this.destination;
		}
    
		/// <summary>
		/// Validates the multiplicity (<code>cardinality</code>) in order to create
		/// a Set, sequence or bag as necessary.
		/// </summary>
		/// <returns>returns the type from the type or if multiplicity requires a 
		///          collection, a set, sequence or bag are created and returned.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bridge.Classifier getType()
		{    
			// The type is resolved once from the destination's "$name" and then cached. setType
			// ignores its argument, so the cached value is never replaced.
			if( this.type == null ){            
				this.type = ModelBridgeUtil.getType( destination.getPropertyValue( "$name" ), destination, getProcessor() );            
				if( isCollection ){
					// Unique and ordered gives OrderedSet, unique alone gives Set, ordered alone
					// gives Sequence, and neither gives Bag.
					this.type = ModelBridgeUtil.createCollection( this.type, isUnique, isOrdered, getProcessor() );
				}
			}
			return type;
		}
    
		/// <summary>
		/// Sets the type of the property. This operation is invalid in this
		/// implementation to avoid problems with the model.
		/// </summary>
		/// <param name="type">The desired type.</param> 
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override void setType( bridge.Classifier type )
		{
		}
    
		/// <summary>
		/// Gets the owned element, if the element is owned by the source end
		/// of the model (referenced as the getter for the source class) or
		/// if it is owned by the destination (referenced as the property of
		/// the destination class, which is the default).
		/// </summary>
		/// <returns>Returns the destination when the property is referenced by
		///          name, otherwise the link.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public virtual openApi.Model.Elements.Entity getOwnedElement()
		{
			// A property referenced by name is owned by the destination; a role reference is owned
			// by the link.
			return this.referenceType == ModelLink.Constants.BY_NAME ? this.destination : this.link ;
		}
    
		/// <summary>
		/// Gets the reference type describing whether the element is owned by
		/// the source class (using the property name) or through the link.
		/// See the ModelLink class from the Model serialization package.
		/// </summary>
		/// <returns>Returns a ModelLink.Type instance for source ownage or navigation.</returns>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public virtual ModelLink.Type getReferenceType()
		{
			return this.referenceType;
		}
    
		/// <summary>
		/// Returns whether this property is static; link properties never are.
		/// </summary>
		/// <since>ECLIPSE-1.0-I20040114</since>  
		public override bool isStatic()
		{
			return this.isStaticProperty;
		}
	}    
}

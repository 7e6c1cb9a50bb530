using Elrevia.Together.OpenAPI3.Model.Enums ;
using System.Collections ;
using System;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{	

/// <summary>
/// Manages Together model element properties
/// </summary>
public interface PropertyMap
{
// ================ Property queries ===============

	/// <summary>
	/// Queries property value by property name.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <returns>string value</returns>
	String getPropertyValue(String propertyName);
	
	/// <summary>
	/// Queries property by property name
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <returns>Property named value</returns>
	Property getProperty(String propertyName);
	
	/// <summary>
	/// Queries whether the given property is available.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <returns>true if property exists</returns>
	bool hasProperty( String propertyName );
	
	/// <summary>
	/// Queries whether the given property and its string value are available.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <param name="propertyValue">- property value</param>
	/// <returns> true if property exists and property value matches the given one</returns>
	bool hasPropertyValue( String propertyName, String propertyValue );
	
	/// <summary>
	/// Returns enumeration of all available properties.
	/// </summary>
	PropertyEnumeration properties();
	
	/// <summary>
	/// Returns enumeration of all properties starting with the given name.
	/// For example, to catch all quality properties prefixed with quality
	/// you may request properties by <code>"quality:*"</code>.
	/// To request all available properties pass "*" or null.
	/// </summary>
	PropertyEnumeration properties( String propertyName );
	
	/// <summary>
	/// Returns all property names available for this instance.
	/// </summary>
	/// <returns>returns a collection of names of property map</returns>
	ICollection propertyNames();
	
	/// <summary>
	/// Queries whether the given property value may be set.
	/// Please refer 'canAddProperty' method for more details.
	/// <p>
	/// Note, you can't set a value to non-existing property.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <param name="propertyValue">- property value</param>
	/// <returns>true if the property value from the propertyValue param can be set to given propertyName</returns>
	bool canSetPropertyValue( String propertyName, String propertyValue );


// ===================== Property mutation ===================
	
	/// <summary>
	/// Attempts to set/replace property value by property name.
	/// If succeeded returns just set or replaced property.
	/// Exception is thrown in case original model element doesn't
	/// permit this change.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <param name="propertyValue">- property value</param>
	/// <returns>Property property</returns>
	Property setPropertyValue( String propertyName, String propertyValue );


// ================ Model element structure mutation ===============
	/// <summary>
	/// Queries whether it is possible to add a new property to
	/// Together model element.
	/// <p>
	/// <u>Common comment:</u>
	/// To succeed in adding property you have to make sure that appropriate
	/// permissions are set. Note that standard Together verification
	/// mechanism (<code>ModificationVeto</code> etc.) might not detect the problem.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <param name="propertyValue">- property value</param>
	/// <returns>true if property can be added</returns>
	bool canAddProperty( String propertyName, String propertyValue );
	
	/// <summary>
	/// Attempts to add a new property to Together model element.
	/// If succeeded returns just added property. Exception is thrown
	/// if it impossible to add a new property with the given data.
	/// </summary>
	/// <param name="propertyName">- property name</param>
	/// <param name="propertyValue">- property value</param>
	/// <returns>Property property</returns>
	Property addProperty( String propertyName, String propertyValue );
}

/// <summary>
/// This is an OpenAPI 3.0 generic delegate.
/// </summary>
public delegate void RCEventHandler( Reference refernce, int refCount );

/// <summary>
/// A reference is a link that points to an entity, and it can hold child references of its own
/// through addReference and references().
/// </summary>
public interface Reference : Element, PropertyMap, Link
{
	/// <summary>
	/// Returns the entity this reference points to.
	/// </summary>
	Entity getEntity();

	/// <summary>
	/// Returns parent reference if any
	/// </summary>
	Reference getParentReference();
	/// <summary>
	/// This returns the collection that holds this reference; getParentReference returns the
	/// reference one level up.
	/// </summary>
	ReferenceCollection getReferenceCollection();
	
	/// <summary>
	/// Reading a reference before it is initialized may yield incomplete data, so check this first.
	/// </summary>
	bool IsInitialized
	{
		get;
	} // IsInitialized
	
	/// <summary>
	/// The template is a detached reference, for example one from Model.createReferenceTemplate or
	/// from createTemplate as in the example on FindReferenceForOrigin; call canAddReference before
	/// addReference.
	/// </summary>
	bool canAddReference( Entity element, Reference template );
	Reference addReference( Entity element, Reference template );
	/// <summary>
	/// The no-argument references() is separate from propertyReferences(), which returns the
	/// references held as properties.
	/// </summary>
	ReferenceEnumeration references();
	ReferenceEnumeration propertyReferences();
}

/// <summary>
/// This is an OpenAPI 3.0 generic delegate.
/// </summary>
public delegate bool ReferenceFilter( Reference reference );

/// <summary>
/// A reference collection is at the same time an entity, a container and a reference, so it can be
/// found by id and stored inside another collection.
/// </summary>
public partial interface ReferenceCollection : Entity, Container, Reference, Element, PropertyMap, Link
{
	/// <summary>
	/// Attempts to find a reference in side the reference collection that points
	/// to origin element. It scans reference collection one enter level only.
	/// <p>This code snippet shows how to use FindReferenceForOrigin to create a template
	/// and perform a drop operation:
	/// <pre>
	/// ReferenceCollection colEnumerations; // instance variable initialized elsewhere
	/// Reference t = colEnumerations.FindReferenceForOrigin( element ).getParentReference().createTemplate();
	/// if ( colEnumerations.canAddReference( element, t ) ) {
	/// 	colEnumerations.addReference( element, t );
	/// }
	/// </pre>
	/// </summary>
	/// <returns>the reference found</returns>
	Reference FindReferenceForOrigin( Entity origin );

	/// <summary>
	/// Enables references filtration.
	/// </summary>
	/// <returns>an enumeration of found references</returns>
	ReferenceEnumeration FindReferencesForOrigin( Entity origin, ReferenceFilter filter );
	
	/// <summary>
	/// Returns enumeration of all entity references. 
	/// This method works only for the flat reference collections.
	/// The method specified here is a relatively heavyweight
	/// one-level size-sensitive looping. It is recommended to use
	/// <code>rcEH</code> parameter to determine the total references 
	/// count if sizable RC resource consumption is expected.
	///
	/// @param rcEH delegate that will be called once with total RC references count in parameter
	/// 
	/// @since TogetherSE 2000.2
	/// </summary>
	ReferenceEnumeration references( RCEventHandler rcEH );
	/// <summary>
	/// Returns the ids of link references whose participant has the given element id.
	/// </summary>
	IIdEnumerator getLinkReferencesByParticipant( int id );
	/// <summary>
	/// Reload and Unload switch the collection's contents in and out of memory.
	/// </summary>
	void Reload();
	void Unload();
	
	/// <summary>
	/// These properties give ready-made filters to pass to FindReferencesForOrigin: one keeps
	/// entity references and the other keeps property references.
	/// </summary>
	ReferenceFilter AcceptEntityReferences
	{
		get;
	}
	
	ReferenceFilter AcceptPropertyReferences
	{
		get;
	}
} // ReferenceCollection

/// <summary>
/// A unique name for a reference, which carries the unique name of the element it refers to.
/// </summary>
public interface ReferenceUniqueName : UniqueName
{
	/// <summary>
	/// Getter for parameter "referencedUniqueName"
	/// </summary>
	UniqueName getReferencedUniqueName();
}
}

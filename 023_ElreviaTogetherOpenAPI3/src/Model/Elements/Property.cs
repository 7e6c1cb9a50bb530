using System ;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{

/// <summary>
/// Interface to manage model properties.
/// Our experience and customer reports have shown that model properties
/// are useful for non-copyable model tracking. In other words, if a
/// custom extension need to track TogetherSE model elements, properties
/// are the most reliable and easy-to-use mechanism.
/// <p>
/// Please make sure you won't set properties others OpenAPI 3.0 clients
/// have set. This could drive unpredictable problems. In a more or less
/// complex case, you should almost always try to use namespaces to resolve
/// property conflicts. Please, utilize #PropertyMap#propertyNames to group
/// and filter property collection.
/// </summary>
public interface Property
{
	/// <summary>
	/// Returns property name.
	/// </summary>
	/// <returns>return name of the property</returns>
	String getName();

	/// <summary>
	/// Returns property value as a string.
	/// </summary>
	/// <returns>return value of the property</returns>
	String getValue();
	 
	/// <summary>
	/// Check isWritable and canSetValue before setValue, so that a rejected write is found before
	/// any attempt is made.
	/// </summary>
	bool isWritable();

	/// <summary>
	/// This checks the given value against the property, so a writable property can still refuse
	/// some values.
	/// </summary>
	bool canSetValue( String newValue );

	/// <summary>
	/// The value is always given as a string, matching getValue.
	/// </summary>
	void setValue( String newValue );
	
	/// <summary>
	/// If property is complex, this method returns
	/// PropertyMap, <code>null</code> otherwise.
	/// </summary>
	/// <returns>return subproperties of the property</returns>
	PropertyMap getSubproperties();
	
	/// <summary>
	/// Returns model element that owns this property.
	/// <p>
	/// <b>Note:</b> you should use 
	/// Element.getTopLevelElement method if you need to know the Model
	/// 
	/// </summary>
	Element getElement();
} //  /public interface Property
}

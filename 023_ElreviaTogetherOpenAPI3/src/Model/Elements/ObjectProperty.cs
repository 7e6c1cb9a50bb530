using System;

namespace Elrevia.Together.OpenAPI3.Model.Elements
{

/// <summary>
///	ObjectProperty is a TogetherSE object properties container.
///	There are number of properties available for any TogetherSE element;
///	among them are common properties shared by all the TogetherSE objects
///	of any type. The latter includes a name property, a description property,
///	information about file and location of the element in the model units
///	organization, and lots of others properties that are common for
///	all the objects.
///	<p>
///	Common properties can be conditional. It means the given property is
///	available only for certain objects. For example, class method has
///	argument list property. TogetherSE uses conditional properties to control
///	this kind of property.
///	<p>
///	It is quite useful to browse TogetherSE property model. The sequence is
///	simple to achieve:
///	<code>
/// 	/**
/// 	 * This fragment dumps all available TogetherSE object's properties 
/// 	 * into current out stream. Properties are collected from the TogetherSE
/// 	 * model through the predefined property keywords.
/// 	 *\/
/// 	void dumpModelObjectProperties() {
/// 		java.util.Iterator props = OpenToolsAPI.getVAPI().getProperties().iterator();
/// 		StringBuffer sb;
/// 
/// 		while ( props.hasNext() ) {
/// 			Property prop = (Property) props.next();
/// 			sb = new StringBuffer();
/// 			sb.append( prop.getName() ).append( ": " ).append( prop.getValue() );
/// 
/// 			// print complex property subproperties
/// 			if ( prop.hasSubproperties() ) {
/// 				sb.append( "{ " );
/// 				Property[] subprops = prop.getSubproperties().getProperties();
/// 				for ( int i = 0; i &lt; subprops.length; i++ ) {
/// 					sb.append( subprops[i].getName() ).append( ": " )
/// 						.append( subprops[i].getValue() ).append( ", " );
/// 				}
/// 				sb.append( "}" );
/// 			}
/// 			println( sb.toString() );
/// 		}
/// 	}
///	</code>
/// <p>
///	ObjectProperty defines yet another set of constants to help manipulation
///	with the predefined properties, that are shared by all the TogetherSE objects.
///	Although it is still possible to use these properties in common way with 
///	non-shared properties.
/// @since TogetherSE 2000.2
///	</summary>
public struct ObjectProperty
{
/// <summary>
///	Common property to get Identity_Object handle for
///	the given user object.
/// @since TogetherSE 8.0
///	</summary>
	public const String IDENTITY_OBJECT = "identityObject";
} //	public struct ObjectProperty
}

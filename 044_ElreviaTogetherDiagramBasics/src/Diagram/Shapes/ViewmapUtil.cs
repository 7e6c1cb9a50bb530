/*
 * Static helpers for viewmaps: display names with an alias fallback, conversion between visibility
 * keywords and UML signs, boolean conversion of property values, and stereotype tests on elements
 * and links.
 */
using System;

using Elrevia.Together.OpenAPI3;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.Diagram.Basics.Diagram.Util;

namespace Elrevia.Together.Diagram.Basics.Diagram.Shapes
{
	/// <summary>
	/// Summary description for ViewmapUtil.
	/// </summary>
	public class ViewmapUtil
	{
		public static String getName( IDiagramElement diagel ) 
		{
			// Only a null alias falls back to "$name"; an empty alias is returned as it is.
			String aliasName = diagel.ElementEntity.getPropertyValue("Alias");
			if(aliasName == null)
			{
				aliasName = diagel.ElementEntity.getPropertyValue("$name");
			}
			return aliasName;

		}

		/// <summary>
		/// Maps visibility to UML signs. "internal", "protected internal" and any unknown or null
		/// value all give an empty string, so those cannot be mapped back.
		/// </summary>
		public static String getVisibilitySign( String visibility )
		{
			String vis = "";
			switch( visibility )
			{
				case "public":
				{
					vis = "+";
					break;
				}
				case "internal":
				{
					vis = "";
					break;
				}
				case "protected":
				{
					vis = "#";
					break;
				}
				case "protected internal":
				{
					vis = "";
					break;
				}
				case "private":
				{
					vis = "-";
					break;
				}
			}

			return vis;
		}


		/// <summary>
		/// The reverse mapping covers only '+', '#' and '-'; any other character, including one for
		/// an empty sign, gives null.
		/// </summary>
		public static String getVisibilityValue( char vis )
		{
			String val = null;
			switch( vis )
			{
				case '+':
				{
					val = "public";
					break;
				}
				case '#':
				{
					val = "protected";
					break;
				}
				case '-':
				{
					val = "private";
					break;
				}
			}
			return val;
		}

		/// <summary>
		/// Null gives false; anything else goes through Convert.ToBoolean, so a string must parse
		/// as a Boolean or the call throws.
		/// </summary>
		public static bool getPropertyAsBool( Object propValue )
		{
			bool result = false;
			if( propValue != null )
				result = Convert.ToBoolean( propValue );
			return result;
		}

		/// <summary>
		/// Case-sensitive match against Boolean.TrueString, so "True" gives true but "true" and
		/// null give false.
		/// </summary>
		public static bool convertFromString( String strValue )
		{
			return Boolean.TrueString.Equals( strValue );
		}
		
		#region stereotypes utilities
		public static bool checkStereotype( Element element, String val )
		{
			PropertyEnumeration enum1 = element.properties("@stereotype");
			while( enum1.hasMoreElements() )
			{
				// Returns on the first "@stereotype" value equal to val; the comparison is
				// case-sensitive.
				if( String.Compare( val, enum1.next().getValue() )==0)
					return true;
			}
			return false;
		}

		public static bool isCommunicateLink( Element element)
		{

			if( !checkStereotype( element, "communicate") )
				return false;
			Link link = element as Link;
			if(link.Source == null || link.Destination == null)
				return false;
			// Accepts either direction: Use Case to Actor or Actor to Use Case, compared by exact
			// metaclass name.
			if( !("Use Case" == link.Source.getMetaInfo().TheMetaclass && "Actor" == link.Destination.getMetaInfo().TheMetaclass ) &&
				!("Actor" == link.Source.getMetaInfo().TheMetaclass && "Use Case" == link.Destination.getMetaInfo().TheMetaclass ) )
				return false;
			return true;
		}

		public static bool isSupportingLink( Element element)
		{

			if( !checkStereotype( element, "supports") )
				return false;
			Link link = element as Link;
			if(link.Source == null || link.Destination == null)
				return false;
			if( !("Component" == link.Source.getMetaInfo().TheMetaclass && "Component" == link.Destination.getMetaInfo().TheMetaclass ) )
				return false;
			// Beyond both ends being components, the destination itself must carry the "interface"
			// stereotype.
			if( !checkStereotype(link.Destination, "interface") )
				return false;
			return true;
		}



		#endregion
	}
}

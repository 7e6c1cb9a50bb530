/*
 * Finds the parent an element should have in the tree. An element with metaclass "Eco State
 * Diagram" is placed under the sibling with registration class "eco:Class" whose $name matches the
 * diagram's $target_class. Sibling entities are searched for a ReferenceCollection and sibling
 * references for a Reference. When no sibling matches, or for any other element, the structural
 * parent is returned.
 */
using System.Windows.Forms;

using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.ModelView;

namespace Elrevia.Together.InternalAPI.UI.Trees
{
	internal class TreeUtils
	{
		public static Element GetParent( Element child )
		{
			Element parent = null;

			if( child is ReferenceCollection )
			{
				if( child.getMetaInfo().TheMetaclass == "Eco State Diagram" )
				{
					string targetClass = ( child ).getPropertyValue( "$target_class" );
					Entity dgrm = child.getParent();
					EntityEnumeration e = dgrm.children();
					while( e.hasMoreElements() )
					{
						Entity entity = e.next();
						if( entity.getMetaInfo().TheRegistrationClass == "eco:Class" )
						{
							string className = ( entity ).getPropertyValue( "$name" );
							if( className == targetClass )
							{
								parent = entity;
								break;
							}
						}
					}
				}

				// The first matching class wins; with no match, the collection's own parent is
				// used.
				if( parent == null )
					parent = ( ( ReferenceCollection )child ).getParent();
			}
			else if( child is Reference )
			{
				if( child.getMetaInfo().TheMetaclass == "Eco State Diagram" )
				{
					string targetClass = ( ( ( Reference )child ).getEntity() ).getPropertyValue( "$target_class" );
					Reference dgrm = ( ( Reference )child ).getParentReference();
					ReferenceEnumeration e = dgrm.references();
					while( e.hasMoreElements() )
					{
						Reference reference = e.next();
						if( reference.getMetaInfo().TheRegistrationClass == "eco:Class" )
						{
							string className = ( reference.getEntity() ).getPropertyValue( "$name" );
							if( className == targetClass )
							{
								parent = reference;
								break;
							}
						}
					}
				}

				// With no matching class, the parent reference is used instead.
				if( parent == null )
					parent = ( ( Reference )child ).getParentReference();
			}
			else
			{
				// Any other element keeps its structural parent unchanged.
				parent = child.getParent();
			}



			return parent;
		}
	}
}

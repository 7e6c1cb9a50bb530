/*
 * Supplies the "@visibility" property in the general category. VisibilityProperty bases its
 * choices, default, read-only state and hidden state on the meta-types of the element and its
 * parent. GetValues builds a keyword list for the parent's meta-type, adds "published" for Delphi
 * attributes and operations, and passes each keyword through the editor's converter. When the list
 * ends up empty, it falls back to the combo-box editor's own values.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using System.Collections;

namespace Elrevia.Together.DiagramClass.Properties
{
	public class VisibilityPropertyFactory : PropertyFactory
	{
		/// <summary>
		/// Not read-only by default.
		/// </summary>
		public VisibilityPropertyFactory( string propertyId, string propertyEditor ) : this(propertyId, propertyEditor, false )
		{
		}

		public VisibilityPropertyFactory( string propertyId,
			string propertyEditor, bool readOnly)
			: base( propertyId, "@visibility", propertyEditor,
			readOnly ? PropertyAttributes.ReadOnly : 0,
			"$property.category.general", "Property.Class.Visibility.DisplayName",
			"Property.Class.Visibility.Description", ResourcesAccess.ResManager.CallerResourceProvider())
		{
		}

		public VisibilityPropertyFactory( string propertyId, string propertyEditor,
			string displayName, string description,
			IResProvider resProvider )
			: base( propertyId, "@visibility", propertyEditor, 
			0,
			"$property.category.general", displayName,
			description, resProvider)
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new VisibilityProperty( this, ModelSearchHelper.GetEntity( element ), PropertyName );
		}

		internal class VisibilityProperty : InterfaceHiddenPropertyFactory.InterfaceHiddenProperty
		{
			/// <summary>
			/// Model keywords; GetValues converts them for display only when the editor has a
			/// converter.
			/// </summary>
			string publicDel = "public";
			string protected_internalDel = "protected internal";
			string protectedDel = "protected";
			string internalDel = "internal";
			string privateDel = "private";

			public VisibilityProperty( IPropertyDescriptor descriptor, Element element, string propertyName)
				: base( descriptor, element, propertyName ){}

			public override string[] GetValues()
			{
				ArrayList list = new ArrayList();

				// A class parent gets all five keywords, a struct or module gets three, and an
				// interface, namespace or project gets public and internal. Any other parent gets
				// an empty list.
				MetaInfo pMetaInfo = ModelAccess.getInstance().getMetaInfo(ParentEntity.getPropertyValue("$registrationClass"));
				switch (pMetaInfo.TheMetaType)
				{
					case "mt:Class":
						list.Add( publicDel );
						list.Add( protected_internalDel );
						list.Add( protectedDel );
						list.Add( internalDel );
						list.Add( privateDel );
						break;
					case "mt:Struct":
					case "mt:Module":
						list.Add( publicDel );
						list.Add( internalDel );
						list.Add( privateDel );
						break;
					case "mt:Interface":
					case "mt:Namespace":
					case "mt:Project":
						list.Add( publicDel );
						list.Add( internalDel );
						break;
				}
		
				// The language is read from the parent entity, not from the element being edited.
				if ( ParentEntity.getPropertyValue("$language") == "delphi" )
				{
					string s = ModelElement.getMetaInfo().TheMetaclass ;
					if ( s == "Attribute" || s == "Operation")
					{
						if ( pMetaInfo.TheMetaType != "mt:Module" && list.Count > 0 )
						{
							// Index 1 places "published" right after "public". For a Delphi class
							// member this gives public, published, protected internal, protected,
							// internal, private. Module members are skipped, and the Count check
							// skips parents with an empty list.
							list.Insert( 1, "published" );
						}
					}
				}
				
				string[] sz = new string[list.Count];
				for (int i = 0; i < list.Count; ++i)
				{
					if ( Editor != null && Editor.Converter != null )
					{
						sz[i] = Editor.Converter.ConvertToDisplayValue( list[ i ] as string );
					}
					else
					{
						sz[i] = list[ i ] as string;
					}
				}
						
				// Only when no keyword applied does the combo-box editor supply its own list.
				if (sz.Length == 0 && Editor is IComboBoxPropertyEditor)
				{
					sz = ((IComboBoxPropertyEditor) Editor).GetValues();
				}
						
				return sz;
			}

			public override string DefaultValue
			{
				get
				{
					// Only namespace and project parents default to internal. A class parent and
					// every other parent, including structs and interfaces, default to private.
					string retval = null;
					MetaInfo metaInfo = ModelAccess.getInstance().getMetaInfo(ParentEntity.getPropertyValue("$registrationClass"));
					switch ( metaInfo.TheMetaType )
					{
						case "mt:Class":
							retval = privateDel;
							break;
						case "mt:Namespace":
						case "mt:Project":
							retval = internalDel;
							break;
						default:
							retval = privateDel;
							break;
					}
					return retval;
				}
			}

			protected override bool IsReadOnly()
			{
				MetaInfo pMetaInfo = ModelAccess.getInstance().getMetaInfo(ParentEntity.getPropertyValue("$registrationClass"));
				MetaInfo thisMetaInfo = ModelAccess.getInstance().getMetaInfo(ModelElement.getPropertyValue("$registrationClass"));
				// Read-only when the base says so, when a non-interface member sits in an
				// interface, or when the element is an operator. Otherwise firstPartCondition
				// decides.
				if (!base.IsReadOnly())
				{
					if (!( pMetaInfo.TheMetaType == "mt:Interface" && thisMetaInfo.TheMetaType != "mt:Interface" ))
					{
						if ( "mt:Operator" != thisMetaInfo.TheMetaType )
							return firstPartCondition();
					}
				}
				return true;
			}

			protected override bool IsHidden()
			{
				MetaInfo pMetaInfo = ModelAccess.getInstance().getMetaInfo(ParentEntity.getPropertyValue("$registrationClass"));
				MetaInfo thisMetaInfo = ModelAccess.getInstance().getMetaInfo(ModelElement.getPropertyValue("$registrationClass"));
								
				// Hidden only for constructors, and only when the parent is a module or the
				// constructor's "@Static" is bool.TrueString. This rule replaces the inherited
				// interface check.
				return ( thisMetaInfo.TheMetaType == "mt:Constructor" && ( (pMetaInfo.TheMetaType == "mt:Module") || ( ModelElement.getPropertyValue("@Static") == bool.TrueString ) ) );
			}

			private bool firstPartCondition()
			{
				bool b = false;
				MetaInfo me1 = ModelElement.getMetaInfo();
				// me2 is the meta info of the parent of the element's entity, not of
				// ParentEntity's reference handling.
				MetaInfo me2 = ModelSearchHelper.GetEntity(ModelElement).getParent().getMetaInfo();

				if (ModelElement.getPropertyValue("$language") == "delphi")
				{
					// For Delphi elements, visibility is fixed when the element is itself a class
					// or interface, or when its parent is a module.
					if (me1.TheMetaType == "mt:Class" || me1.TheMetaType == "mt:Interface" || me2.TheMetaType == "mt:Module")
					{
						b = true;
					}
				}

				return b;
			}
		}

		
	}
}

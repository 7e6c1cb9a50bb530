/*
 * Factory for properties that hide themselves inside interfaces. Each created property looks at
 * the parent entity, resolving references to the referenced entity's parent. It is hidden when
 * there is no parent or when the parent's registration class has meta-type "mt:Interface".
 * VisibilityProperty derives from this property class.
 */
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Inspector.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
	public class InterfaceHiddenPropertyFactory : PropertyFactory
	{
		public InterfaceHiddenPropertyFactory( string id, string propertyName,
			string editorId, string categoryId,
			string displayName, string description, IResProvider resProvider )
			: base( id, propertyName, editorId, categoryId,
			displayName, description, resProvider )
		{
		}

		public InterfaceHiddenPropertyFactory( string id, string propertyName,
			string editorId,
			PropertyAttributes attrs, string categoryId, string displayName,
			string description, IResProvider resProvider )
			: base( id, propertyName, editorId, attrs,
			categoryId, displayName, description, resProvider )
		{
		}

		public override IProperty CreateProperty(Element element)
		{
			return new InterfaceHiddenProperty( this, ModelSearchHelper.GetEntity( element ), PropertyName );
		}

		internal class InterfaceHiddenProperty : ClassProperty
		{
			public InterfaceHiddenProperty( IPropertyDescriptor descriptor, Element element, string propertyName)
				: base( descriptor, element, propertyName )
			{
			}

			protected override bool IsHidden()
			{
				Entity parent = ParentEntity;
				// An element without a parent entity never shows the property.
				if ( parent == null )
					return true;
			    MetaInfo metaInfo = Elrevia.Together.OpenAPI3.Model.Elements.ModelAccess.getInstance().getMetaInfo(parent.getPropertyValue("$registrationClass"));
				// For example, a member of an interface is hidden, while the same member in a
				// class is shown.
				return "mt:Interface".Equals( metaInfo.TheMetaType ) ;
			}
		}
	}
}

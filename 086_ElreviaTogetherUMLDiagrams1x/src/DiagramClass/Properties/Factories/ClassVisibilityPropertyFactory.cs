namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories
{
	using System;
	using Elrevia.Together.InternalAPI.Util;
	using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.Inspector;
	using Elrevia.Together.OpenAPI3.Inspector.Basics;
  using OpenAPI3Resources = Elrevia.Together.OpenAPI3.Resources;

	/// <summary>
	/// Class representing property controling visibility of the class(UML::DesignClass).
	/// </summary>
	internal class ClassVisibilityPropertyFactory : PropertyFactory
  {
    #region Constructors

    /**
		 * Creates factory for property of visibility.
		 */
    public ClassVisibilityPropertyFactory()
      : base( "$property.classVisibility",
      "@visibility", "$property.editor.design.classvisibility_editor",
      "$property.category.general", "Property.Visibility.DisplayName",
      "Property.Visibility.Description", OpenAPI3Resources.ResourcesAccess.ResManager.CallerResourceProvider() )
    {
    }
    #endregion

    /**
		 * Factory method for creation of the property of visibility of the
		 * class.
		 * @param element The model element for which the property is created.
		 * @return IProperty instance of the class representing property of
		 * visibility.
		 */
    public override IProperty CreateProperty( Element element )
    {
      return new VisibilityProperty( this, Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity( element ), PropertyName );
    }


    /**
		 * Class representing visibility property which is represented as
		 * editor with three buttons.
		 */
    private class VisibilityProperty : InspectorProperty
    {
      public VisibilityProperty( IPropertyDescriptor descriptor, Element element, String propertyName )
        : base( descriptor, element, propertyName )
      {
      }

      /// <summary>
      /// Members of an interface cannot change visibility, so the value is shown read-only.
      /// </summary>
      protected override bool IsReadOnly()
      {
        String parentInterfaceMetaType = MetaInfoUtils.GetMetaType( ModelElement.getParent() );
        return "mt:design:Interface" == parentInterfaceMetaType;
      }

      /// <summary>
      /// The class-specific editor is used only for a class, interface or association class whose
      /// parent is itself a classifier, namespace or project; every other case falls back to the
      /// common visibility editor.
      /// </summary>
      public override IPropertyEditor Editor
      {
        get
        {
          // Assumes the entity is not null and has a parent; a root element would throw here.
          Entity direct = ModelElement as Entity;
          String parentMetaType = (( ( Element ) direct.getParent() ).getMetaInfo().TheMetaType);
          String editorId = "$property.editor.design.classvisibility_editor";
          switch( ((Element)direct).getMetaInfo().TheMetaType )
          {
            case "mt:design:Class":
            case "mt:design:Interface":
            case "mt:design:AssociationClass":
              switch( parentMetaType )
              {
                case "mt:design:Class":
                case "mt:design:Interface":
                case "mt:design:AssociationClass":
                case "mt:design:Namespace":
                case "mt:Project":
                  break;
                default:
                  editorId = "$property.editor.common.visibility";
                  break;
              }
              break;
            default:
              editorId = "$property.editor.common.visibility";
              break;
          }
          return OpenAPI3.Inspector.PropertyManagerAccess.PropertyManager.GetEditor( editorId );
        }
      }
    }
  }
}

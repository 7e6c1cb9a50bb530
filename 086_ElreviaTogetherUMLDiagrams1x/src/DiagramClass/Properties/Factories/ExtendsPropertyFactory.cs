namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories
{
  using System;
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
  using Elrevia.Together.OpenAPI3.Inspector;
  using Elrevia.Together.OpenAPI3.Inspector.Basics;
  using Elrevia.Together.OpenAPI3.Model;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Utils;
  using OpenAPI3Resources = Elrevia.Together.OpenAPI3.Resources;

  /// <summary>
  /// Class representing the property which selects the extended Classifier.
  /// </summary>
  internal class ExtendsPropertyFactory : PropertyFactory
  {
    /**
     * Constructor of the <code>Factory</code> that creates
     * <code>properties</code> with the given arguments.
     *
     * @param id the id of the property
     * @param displayName name of the property, such as dislayed in the Inspector
     * @param description description text of the property, such as displayed
     * in Inspector when property is focused
     * @param resProvider IResProvider instance used to obtain resource data
     */
    public ExtendsPropertyFactory( String id, String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, "$ExtendsText", null, "$property.category.general", displayName, description, resProvider )
    {
    }
    public override IProperty CreateProperty( Element element )
    {
      return new ExtendsProperty( this, ModelSearchHelper.GetEntity( element ), PropertyName );
    }

    /// <summary>
    /// This class represents property which has a custom editor,
    /// used for specifying the selection of extended Classifier.
    /// </summary>
    private class ExtendsProperty : InspectorProperty
    {
      public ExtendsProperty( IPropertyDescriptor descriptor, Element element, String propertyName )
        : base( descriptor, element, propertyName )
      {
      }

      /// <summary>
      /// Interfaces get an editor for extending interfaces; every other metatype, including
      /// classes, gets the class editor. A new editor is built on each read.
      /// </summary>
      public override IPropertyEditor Editor
      {
        get
        {
          if( "mt:design:Interface" == MetaInfoUtils.GetMetaType( ModelElement ) )
          {
            return new InterfaceExtendsEditor( ModelElement );
          }
          else
          {
            return new ClassExtendsEditor( ModelElement );
          }
        }
      }
    }
  }
}

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories
{
  using System;
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.OpenAPI3.Inspector;
  using Elrevia.Together.OpenAPI3.Inspector.Basics;
  using Elrevia.Together.OpenAPI3.Model;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using ModelUtils = Elrevia.Together.OpenAPI3.Model.Utils;
  using OpenAPI3Resources = Elrevia.Together.OpenAPI3.Resources;

  /// <summary>
  /// Class representing property which controles abstraction of
  /// the class(UML::DesignClass) or the operation(UML::Operation).
  /// </summary>
  internal class AbstractPropertyFactory : PropertyFactory
  {
    #region Constructors

    /**
    * Creates factory for the property of abstraction which is represented as
    * simple checkbox.
    * @param id the id of the property
    * @param propertyName the property name
    * @param editorId property editor id
    * @param categoryId identifies the category for this property's manager
    * @param displayName name of the property, for example displayed in the Inspector
    * @param description description text of the property, for example displayed in Inspector, when property is focused
    * @param resProvider IResProvider instance that will be used to
    * obtain resource data corresponding to displayName and description values; null to treat displayName and description
    * as not being resource references.
    */
    public AbstractPropertyFactory( String id, String propertyName, String editorId, String categoryId,
      String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, propertyName, editorId, categoryId, displayName, description, resProvider )
    {
    }

    /**
    * Creates factory for the property of abstraction which is represented as
    * objects controled by this factory.
    * @param id the id of the property
    * @param propertyName the property name
    * @param editorId property editor id
    * @param attrs many properties will need descriptive attributes as specified in
    * Elrevia.Together.OpenAPI3.Inspector.PropertyAttributes. Some of the properties will not support some attributes
    * and will ignore them. null factory specific attributes
    * @param categoryId identifies the category for this property's manager
    * @param displayName name of the property, for example displayed in the Inspector
    * @param description description text of the property, for example displayed in Inspector, when property is focused
    * @param resProvider IResProvider instance that will be used to
    * obtain resource data corresponding to displayName and description values; null to treat displayName and description
    * as not being resource references.
    */
    public AbstractPropertyFactory( String id, String propertyName, String editorId, PropertyAttributes attrs,
      String categoryId, String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, propertyName, editorId, attrs, categoryId, displayName, description, resProvider )
    {
    }
    #endregion
    /// <summary>
    /// The property is bound to the entity found for the element, not to the element passed in.
    /// </summary>
    public override IProperty CreateProperty( Element element )
    {
      return new AbstractProperty( this, ModelUtils.ModelSearchHelper.GetEntity( element ), PropertyName );
    }

    /**
     * Class representing abstraction property.
     */
    private class AbstractProperty : InspectorProperty
    {
      public AbstractProperty( IPropertyDescriptor descriptor, Element element, String propertyName )
        : base( descriptor, element, propertyName )
      {
      }
      
      /// <summary>
      /// Hidden for members of an interface and for sealed elements, since abstract and sealed
      /// exclude each other; SealedProperty applies the mirror rule.
      /// </summary>
      protected override bool IsHidden()
      {
        String parentInterfaceMetaType = MetaInfoUtils.GetMetaType( ModelElement.getParent() );
        String sealed_ = ( ( PropertyMap ) ModelElement ).getPropertyValue( "$Sealed" );
        // The comparison is exact and case-sensitive against "True", so a missing value or any
        // other spelling leaves the property shown.
        bool retVal = "mt:design:Interface" == parentInterfaceMetaType || bool.TrueString == ( ( sealed_ ) );
        return retVal;
      }
    }
  }
}

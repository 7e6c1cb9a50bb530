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
  /// Class representing property which controles seal of
  /// the class(UML::DesignClass).
  /// </summary>
  internal class SealedPropertyFactory : PropertyFactory
  {
    #region Constructors
    /**
     * Creates factory for property of interface seal which is represented as
     * simple checkbox.
     * @param id the id of the property
     * @param propertyName the property name
     * @param editorId property editor id
     * @param categoryId identifies the category for this property's manager
     * @param displayName name of the property, such such as displayed in the Inspector
     * @param description description text of the property, such as displayed in Inspector when property is focused
     * @param resProvider IResProvider instance that will be used to
     * obtain resource data corresponding to displayName and description values; null to treat displayName and description
     * as not being resource references.
     */
    public SealedPropertyFactory( String id, String propertyName, String editorId,
      String categoryId, String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, propertyName, editorId, categoryId, displayName,
      description, resProvider )
    {
    }

    /**
     * Creates factory for property of interface seal which is represented as
     * simple checkbox.
     * @param id the id of the property
     * @param propertyName the property name
     * @param editorId property editor id
     * @param attrs many properties will need descriptive attributes as specified in
     * Elrevia.Together.OpenAPI3.Inspector.PropertyAttributes. Some of the properties will not support some attributes
     * and will ignore them. null factory specific attributes
     * @param categoryId identifies the category for this property's manager
     * @param displayName name of the property, such such as displayed in the Inspector
     * @param description description text of the property, such such as displayed in Inspector when property is focused
     * @param resProvider IResProvider instance that will be used to
     * obtain resource data corresponding to displayName and description values; null to treat displayName and description
     * as not being resource references.
     */
    public SealedPropertyFactory( String id, String propertyName, String editorId,
      PropertyAttributes attrs, String categoryId, String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, propertyName, editorId, attrs, categoryId, displayName,
      description, resProvider )
    {
    }
    #endregion
    public override IProperty CreateProperty( Element element )
    {
      return new SealedProperty( this, ModelUtils.ModelSearchHelper.GetEntity( element ), PropertyName );
    }

    /**
     * Class representing interface seal property.
     */
    private class SealedProperty : InspectorProperty
    {
      public SealedProperty( IPropertyDescriptor descriptor, Element element, String propertyName )
        : base( descriptor, element, propertyName )
      {
      }
      
      /// <summary>
      /// Hidden for interface members and for abstract elements, mirroring the rule in
      /// AbstractProperty.
      /// </summary>
      protected override bool IsHidden()
      {
        String parentInterfaceMetaType = MetaInfoUtils.GetMetaType( ModelElement.getParent() );
        String abst = ( ( PropertyMap ) ModelElement ).getPropertyValue( "$abstract" );
        // Only the exact string "True" counts as abstract.
        bool retVal = "mt:design:Interface" == parentInterfaceMetaType || bool.TrueString == ( ( abst ) );
        return retVal;
      }
    }
  }
}

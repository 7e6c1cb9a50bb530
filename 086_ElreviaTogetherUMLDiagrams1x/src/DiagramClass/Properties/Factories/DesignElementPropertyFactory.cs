namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories
{
  using System;
  using Elrevia.Together.InternalAPI.Util;
  using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
  using Elrevia.Together.Diagram.Basics.Properties;
  using Elrevia.Together.OpenAPI3.Inspector;
  using Elrevia.Together.OpenAPI3.Inspector.Basics;
  using Elrevia.Together.OpenAPI3.Model;
  using Elrevia.Together.OpenAPI3.Model.Elements;
  using Elrevia.Together.OpenAPI3.Model.Utils;
  using OpenAPI3Resources = Elrevia.Together.OpenAPI3.Resources;

  /// <summary>
  /// Class representing property which is
  /// visible only when File->Project is a Design project.
  /// </summary>
  internal class DesignElementPropertyFactory : DesignPropertyFactory
  {
    #region Constructors

    /**
     * Creates <code> DesignElementPropertyFactory</code> with the given
     * arguments.
     *
     * @param id the id of the property
     * @param propertyName the property name ( name of the existing property
     * manager).
     * @param editorId the editor id
     * @param categoryId identifies the category for this property's manager
     * @param displayName name of the property, such as dislayed in the Inspector
     * @param description description text of the property, such as displayed
     * in Inspector when property is focused
     * @param resProvider IResProvider instance used to obtain resource data
     */
    public DesignElementPropertyFactory( String id, String propertyName, String editorId, String categoryId,
      String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, propertyName, editorId, categoryId, displayName, description, resProvider )
    {
    }
    #endregion
    
    /// <summary>
    /// Factory method for property creation.
    /// </summary>
    /// <param name="element">The model element for which the property is created</param>
    /// <returns>The property of the class represented by this factory.</returns>
    public override IProperty CreateProperty( Element element )
    {
      // Unlike the base, creates a property that is hidden outside design projects.
      return new DesignElementProperty( this, Elrevia.Together.OpenAPI3.Model.Utils.ModelSearchHelper.GetEntity( element ), PropertyName );
    }

    /// <summary>
    /// The new modifier hides the nested type of the same name in DesignPropertyFactory.
    /// </summary>
    protected new class DesignElementProperty : DesignPropertyFactory.DesignProperty
    {
      public DesignElementProperty( IPropertyDescriptor descriptor, Element element, String propertyName )
        : base( descriptor, element, propertyName )
      {
      }
      protected override bool IsHidden()
      {
        // Visibility follows the project of the element, so the same factory shows the property in
        // design projects only.
        return !ProjectUtils.IsDesignProject( ModelElement );
      }
    }
  }
}

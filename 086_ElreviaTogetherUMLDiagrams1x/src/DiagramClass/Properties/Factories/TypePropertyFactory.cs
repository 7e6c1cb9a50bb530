namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories
{
  using System;
  using Elrevia.Together.OpenAPI3.Inspector;
  using Elrevia.Together.OpenAPI3.Inspector.Basics;
  using ModelElements = Elrevia.Together.OpenAPI3.Model.Elements;
  using ModelUtils = Elrevia.Together.OpenAPI3.Model.Utils;
  using Elrevia.Together.OpenAPI3.Selection;
  using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
  using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
  using OpenAPI3Resources = Elrevia.Together.OpenAPI3.Resources;

  /// <summary>
  /// Custom property used to store and cast information about property which inherit it.
  /// Overrides orignal setvalue so that the editor button can retrieve the user
  /// value and change type to a model type.
  /// </summary>
  public class TypePropertyFactory : PropertyFactory
  {
    #region Constructors
    /// <summary>
    ///  Creates a new factory for type properties.
    /// </summary>
    /// <param name="propName">Name of the property which will be held in the
    /// properties created.</param>

    public TypePropertyFactory( String id, String propName, String editor, String category,
      String displayName, String description, OpenAPI3Resources.IResProvider resProvider )
      : base( id, propName, editor, category, displayName, description,
      resProvider )
    {
    }
    #endregion

    /// <summary>
    /// Builds a TypeProperty so the Browse Model choice opens the model type chooser.
    /// </summary>
    public override IProperty CreateProperty( Elrevia.Together.OpenAPI3.Model.Elements.Element element )
    {
      TypeProperty retValue = new TypeProperty( this, ModelUtils.ModelSearchHelper.GetEntity( element ), PropertyName );
      return retValue;
    }
  }
}

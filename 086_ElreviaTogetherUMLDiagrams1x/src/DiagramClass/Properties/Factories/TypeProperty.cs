namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories
{
  using System;
  using System.Collections;
  using Elrevia.Together.OpenAPI3.Inspector;
  using Elrevia.Together.OpenAPI3.Inspector.Basics;
  using ModelElements = Elrevia.Together.OpenAPI3.Model.Elements;
  using ModelUtils = Elrevia.Together.OpenAPI3.Model.Utils;
  using Elrevia.Together.OpenAPI3.Selection;
  using Elrevia.Together.UMLDiagrams1x.Common.Properties.Editors;
  using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors;
  using ArrayList = System.Collections.ArrayList;

  /// <summary>
  ///  Custom <code>PropertyDatabase</code> used to store and cast
  ///  information about properties for the classes which inherit
  ///  this class.
  ///  Overrides orignal setvalue so that the editor button can retrieve the user
  ///  value and change type to a model type.
  /// </summary>
  public class TypeProperty : InspectorProperty
  {
    #region Constructors

    /// <summary>
    ///  Creates a new instance of the type property
    ///  for the element specified.
    /// </summary>
    /// <param name="element">Model element for which the property
    /// is created.</param>
    /// <param name="propertyName">Name of the property.</param>
    public TypeProperty( IPropertyDescriptor descriptor, ModelElements.Element element, String propertyName )
      : base( descriptor, element, propertyName )
    {
    }
    #endregion

    /// <summary>
    /// With more than one element selected the Browse Model entry is dropped, since one chosen
    /// model type cannot be applied through that path; with one or none it stays.
    /// </summary>
    public override string[] GetValues()
    {
      string[] elements = base.GetValues();
      string[] result;
      if( ( ( ICollection ) SelectionManagerAccess.Manager.Selection.SelectedElementIds ).Count > 1
        && elements.Length > 0 )
      {
        ArrayList values = new ArrayList();
        for( int i = 0; i < elements.Length; i++ )
        {
          // Compares the stored value, not the localized display text, with BROWSE_MODEL.
          if( this.Editor.Converter.ConvertFromDisplayValue( elements[i] ) != TypeEditor.BROWSE_MODEL )
          {
            values.Add( elements[i] );
          }
        }
        result = ( string[] ) values.ToArray( typeof( string ) );
      }
      else
      {
        result = elements;
      }
      return result;
    }
    /// <summary>
    /// This method is an override of the original SET method.
    /// It is necessary for the properties of the types in UML Panels. When the item selcted
    /// in the combo box is Browse Model..., it will open a new editor (a grid
    /// of all types retrieved from the model). When no "real" value is selcted
    /// no modification of the entity in the diagram or model will happen,
    /// otherwise a attribute or opearation will change according to the values
    /// retreived by the custom editor.
    /// </summary>
    /// <param name="val"></param>
    protected override void SetValue( String val )
    {
      // Display text is converted back to the stored value before the browse check, so
      // localization does not affect it.
      string typeName = Editor.Converter.ConvertFromDisplayValue( val );
      if( typeName == TypeEditor.BROWSE_MODEL )
      {
        ChooseSingleElementEditor customEditor = getTypeEditor( ModelElement, PropertyName );
        val = customEditor.EditValue( null );
        // A null result means the chooser was closed without OK, so nothing is written.
        if( val == null )
        {//in case ok button is not pressed
          return;
        }
      }
      // the logic is put into the base class
      base.SetValue( val );
    }

    /// <summary>
    /// Overridable so subclasses can supply another chooser for the browse case.
    /// </summary>
    protected virtual ChooseSingleElementEditor getTypeEditor( ModelElements.Element modelElement, string propertyName )
    {
      return new TypeExternalEditor( modelElement, propertyName );
    }
  }
}

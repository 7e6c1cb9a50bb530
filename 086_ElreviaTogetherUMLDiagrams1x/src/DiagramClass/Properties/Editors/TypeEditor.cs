/*
 * Offers the built-in C# type keywords in a combo box, plus one extra entry that lets the user
 * browse the model for a type.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Editors
{
	using System;
	using System.Windows.Forms;
	using Elrevia.Together.OpenAPI3.Inspector.Basics;
	using OpenAPI3Resources = Elrevia.Together.OpenAPI3.Resources;

  internal class TypeEditor : ComboBoxEditor
  {
    /// <summary>
    /// Sentinel value compared by TypeProperty: SetValue opens a TypeExternalEditor when it is
    /// chosen, and GetValues drops it when several elements are selected.
    /// </summary>
    internal static readonly String BROWSE_MODEL = "$browse_model";
    /// <summary>
    /// Default constructor.
    /// </summary>
    public TypeEditor() : base( "$property.editor.design.type_editor", false )
    {

    }

    /// <summary>
    /// Returns the list values for guiElement.
    /// </summary>
    protected override string[,] GetData()
    {
      // Each keyword pair uses the same text twice; only the browse entry pairs the sentinel with
      // a localized label looked up here.
      String[,] retVal = { { "bool", "bool" },
        { "byte", "byte" },
        { "char", "char" },
        { "decimal", "decimal" },
        { "double", "double" },
        { "float", "float" },
        { "int", "int" },
        { "long", "long" },
        { "sbyte", "sbyte" },
        { "short", "short" },
        { "string", "string" },
        { "uint", "uint" },
        { "ulong", "ulong" },
        { "ushort", "ushort" },
        { BROWSE_MODEL, OpenAPI3Resources.ResourcesAccess.ResManager.CallerResourceProvider().GetString( "type_editor.browse_model") },
      };
      return retVal;
    }

    protected override OpenAPI3Resources.IResProvider GetResourceProvider()
    {
      return null;
    }
  }
}

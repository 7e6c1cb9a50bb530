using System.ComponentModel;
using System.Drawing.Design;
using Elrevia.Together.OpenAPI3.Inspector;

namespace Elrevia.Studio.Together.Property.Cusomizer
{
    /// <summary>
    /// Interface that allows to get a value editor for IProperty
    /// Described with .Net vocabulary
    /// </summary>
    public interface IEditorCustomizer
    {
        /// <summary>
        /// Returns UITypeEditor for property
        /// </summary>
        /// <param name="property">Property</param>
        /// <param name="editor">UITypeEditor or null if no editor was found</param>
        /// <returns>True if editor was found</returns>
        bool GetEditor(IProperty property, out UITypeEditor editor);

    }

    /// <summary>
    /// Interface that allows to get a TypeConverter for IProperty
    /// Described with .Net vocabulary
    /// </summary>
    public interface ITypeConverterCustomizer
    {
        /// <summary>
        /// Returns TypeConverter for property
        /// </summary>
        /// <param name="property">Property</param>
        /// <param name="typeConverter">TypeConverter or null if no converter was found</param>
        /// <returns>True if converter was found</returns>
        bool GetTypeConverter(IProperty  property, out TypeConverter typeConverter);
    }
}

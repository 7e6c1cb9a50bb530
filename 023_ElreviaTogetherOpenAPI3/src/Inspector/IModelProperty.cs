using System;

namespace Elrevia.Together.OpenAPI3.Inspector
{
    /// <summary>
    /// Marker interface which indicates that a property editor
    /// deals with properties defined in the model
    /// </summary>
    public interface IModelProperty
    {
        /// <summary>
        /// Stands alone rather than deriving from IPropertyEditor, so an editor implements both.
        /// </summary>
        String PropertyName
        {get;}
    }
}

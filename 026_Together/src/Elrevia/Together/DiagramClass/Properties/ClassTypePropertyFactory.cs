using System;

using Elrevia.Together.UMLDiagrams1x.DiagramClass.Properties.Factories;
using Elrevia.Together.OpenAPI3.Inspector;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;

namespace Elrevia.Together.DiagramClass.Properties
{
    /// <summary>
    /// Property factory for class type property.
    /// </summary>
    public class ClassTypePropertyFactory : TypePropertyFactory
	{
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="id">Id.</param>
        /// <param name="propName">Name.</param>
        /// <param name="editor">Editor.</param>
        /// <param name="category">Category.</param>
        /// <param name="displayName">Display name.</param>
        /// <param name="description">Description.</param>
        /// <param name="resProvider">Resource provider.</param>
        public ClassTypePropertyFactory(string id, string propName, string editor,
            string category, string displayName, string description, IResProvider resProvider) :
            base(id, propName, editor, category, displayName, description, resProvider)
        {
        }

        /// <summary>
        /// Gets the property.
        /// </summary>
        /// <returns>Property.</returns>
        public override IProperty CreateProperty(Element element)
        {
            return new ClassTypeProperty(this, ModelSearchHelper.GetEntity(element), PropertyName);
        }

        /// <summary>
        /// Type property editor class.
        /// </summary>
        protected class ClassTypeProperty: TypeProperty
        {
            public ClassTypeProperty(IPropertyDescriptor descriptor, Element element, string propName)
                : base(descriptor, element, propName)
            {
            }

            /// <summary>
            /// Sets value of property.
            /// </summary>
            /// <param name="val">Value.</param>
            protected override void SetValue(string val)
            {
                // The typed text is turned back to its internal form to spot the browse choice.
                string dispVal = Editor.Converter.ConvertFromDisplayValue(val);
                // "$browse_model" opens the class picker instead of being stored as a type.
                if (dispVal == "$browse_model")
                {
                    ClassTypeEditor editor = new ClassTypeEditor(ModelElement, PropertyName);
                    val = editor.EditValue(null);
                    // Cancelling the picker leaves the old type unchanged.
                    if (val == null)
                        return;
                }
                base.SetValue(val);
            }
        }
    }
}

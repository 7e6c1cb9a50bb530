/*
 * Type chooser for an element's type name, "$typeName" unless another property name is given. It
 * passes its dialog title key and help topic to BaseTypeEditor and narrows selection by meta-type.
 */
using Elrevia.Together.OpenAPI3.Inspector;    
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.DiagramClass.Properties
{
    using Elrevia.Together.ModelPerformers.Basics;
    using Elrevia.Together.OpenAPI3.Model;

    internal class ClassTypeEditor : BaseTypeEditor
    {
        public ClassTypeEditor( Element element, string propName )
            : base( "$editor.class.type", element, propName,
                  "dialog.choose_type.title", "Help.Topic.TypeEditorDialog" )
        {
        }

        public ClassTypeEditor(Element element): this(element, "$typeName")
        {
        }

        /// <summary>
        /// Only classes, interfaces, delegates, structs and enums can be picked. Null and any other
        /// meta-type, for example "mt:Module", are refused.
        /// </summary>
        protected override bool CanSelectElement(Element element)
        {
            bool b = false;
            if (element != null)
            {
                switch (element.getMetaInfo().TheMetaType)
                {
                    case "mt:Class":
                    case "mt:Interface":
                    case "mt:Delegate":
                    case "mt:Struct":
                    case "mt:Enum":
                        b = true;
                        break;
                }
            }

            return b;
        }
	}
}

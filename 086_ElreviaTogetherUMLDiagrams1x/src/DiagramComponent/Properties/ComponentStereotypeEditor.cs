/*
 * Supplies the combo box used to edit a component's stereotype, under the editor id that the
 * property provider's stereotype factory refers to.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramComponent.Properties
{
    using Elrevia.Together.OpenAPI3.Inspector.Basics;
    using Elrevia.Together.OpenAPI3.Resources;

    public class ComponentStereotypeEditor : ComboBoxEditor
    {
        public ComponentStereotypeEditor()
            : base("$editor.component.stereotype",false)
        {
        }
        protected override string[,] GetData()
        {
            // Each row pairs the stored stereotype value with a resource key for its caption.
            // "interface" is the value that makes ComponentShape switch to its circle view.
            string[,] ret = {
                {"application", "Stereotype.application"}, 
                       {"document", "Stereotype.document"}, 
                       {"executable", "Stereotype.executable"}, 
                       {"file", "Stereotype.file"}, 
                       {"interface", "Stereotype.interface"}, 
                       {"library", "Stereotype.library"}, 
                       {"page", "Stereotype.page"}, 
                       {"table", "Stereotype.table"}, 
                       {"test_component", "Stereotype.testComponent"} };
            return ret;
        }
        protected override IResProvider GetResourceProvider()
        {
            // Captions are looked up in the core resources, not in the caller's.
            return ResourcesAccess.ResManager.CoreResourceProvider();
        }
    }
}

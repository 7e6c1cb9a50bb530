using Elrevia.Together.OpenAPI3.ModuleManager.Basics;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Semantics.Constraints;
using Elrevia.Together.OpenAPI3.Model.Semantics.ActionSemantics;
using Elrevia.Together.OpenAPI3.ModelPerformers;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Ide;

namespace Elrevia.Together.UMLDiagrams1x.DiagramActivity.ModelPerformers
{
    /// <summary>
    /// Metadata entry that registers the activity diagram type with the module manager.
    /// </summary>
    public class DiagramActivityData: DiagramMetaData
    {    
        /// <summary>
        /// The same text is passed twice to the base constructor; the property info in
        /// ActivityPropertyProvider is keyed on this text.
        /// </summary>
        public DiagramActivityData()
            :base("Activity Diagram",
                  "Activity Diagram")
        {
        }
    }
    
}

using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.ToolsAPI
{
    /// <summary>
    /// This class holds string IDs for structure types.
    /// </summary>
    public class OTAStructureType {

        /// <summary>
        /// Define IDString for document outline: ProjectStructureView.StructureType 
        /// </summary>
        public static readonly string SourceCodeStructureType = "SourceCode.StructureType";
        /// <summary>
        /// Define IDString for form structure: FormStructureView.StructureType 
        /// </summary>
        public static readonly string DesignerStructureType = "Designer.StructureType";
    }

    /// <summary>
    /// This class holds string IDs for NodeTypes used in DocumentOutline TreeView. 
    /// </summary>
    /// <completionExclude/>
    public class OTANodeType {
        /// <summary>
        /// string key for ErrorsNodeType.
        /// </summary>
        public static readonly string ErrorsNodeType = "Errors.NodeType";
    }
}

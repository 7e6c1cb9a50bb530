
/*
 * Holds the action id strings for class diagrams, such as adding attributes, constructors,
 * operations, classes and interfaces, and updating or renaming constraints.
 */
namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.Actions
{
    public class ClassActions
    {
        /// <summary>
        /// Each value is a "$"-prefixed action id that callers match against, so changing a value
        /// changes which action is referred to.
        /// </summary>
        public const string LOLLYPOP               = "$lollypop";                
        public const string ADD_ATTRIBUTE          = "$add_design_attribute";
        public const string ADD_CONSTRUCTOR        = "$add_design_constructor";
        public const string ADD_OPERATION          = "$add_design_operation";
        public const string ADD_CLASS              = "$add_design_class";
        public const string ADD_INTERFACE          = "$add_design_interface";
        public const string UPDATE_CONSTRAINT      = "$update_constraint";
        public const string RENAME_CONSTRAINT      = "$rename_constraint";                        
    }                
}

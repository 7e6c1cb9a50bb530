/*
 * Priority values for the insert group menu: member additions run from 10 to 19, and nested class
 * and interface additions follow at 20 and 21.
 */
namespace Elrevia.Together.DiagramClass.Actions {
    public struct InsertGroupMenuPriorities {
        public const int ADD_OPERATION = 10;
        public const int ADD_PROPERTY = 12;
        public const int ADD_ATTRIBUTE = 15;
        public const int ADD_CONSTRUCTOR = 16;
        public const int ADD_EVENT = 17;
        public const int ADD_INDEXER = 18;
        public const int ADD_ENUM_VALUE = 19;
        public const int ADD_CLASS = 20;
        public const int ADD_INTERFACE = 21;
    }
}

/*
 * Integer priority constants for class diagram toolbar entries, in numeric bands: node creators
 * from 10 to 25, link creators from 35 to 45, and object creation alone at 50.
 */
namespace Elrevia.Together.DiagramClass.Actions {
    internal struct ClassDiagramToolbarPriorities {
        public const int CREATE_PACKAGE = 10;
        public const int CREATE_CLASS = 15;
        public const int CREATE_INTERFACE = 20;
        /// <summary>
        /// Struct, enum and delegate take the consecutive values 21 to 23, right after interface at
        /// 20.
        /// </summary>
        public const int CREATE_STRUCT = 21;
        public const int CREATE_ENUM = 22;
        public const int CREATE_DELEGATE = 23;
        public const int CREATE_ASSOCIATION_CLASS = 25;
        public const int CREATE_GENERALIZATION_LINK = 35;
        public const int CREATE_ASSOCIATION_LINK = 40;
        public const int CREATE_ASSOCIATION_END_LINK = 42;
        public const int CREATE_DEPENDENCY_LINK = 45;
        public const int CREATE_OBJECT = 50;
    }
}

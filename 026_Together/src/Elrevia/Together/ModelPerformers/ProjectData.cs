/*
 * Describes the project's metaclasses to the performer base classes. Each constructor names its
 * metaclass and registers the child metaclasses it may contain. It also registers its outgoing
 * link kinds with their allowed target metaclasses, and its property names, each with a boolean
 * flag passed to addProperty. Diagram, node and link kinds derive from DiagramMetaData,
 * NodeMetaData and LinkMetaData; ProjectData alone uses MetaData and also passes a category
 * string. The classes do not refer to one another. Their metaclass strings are the same ones the
 * paste performers test, such as "Dependency Link", "Property" and "Operation".
 */
using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.ModelPerformers {

    /**
     * Class containing information about Project meta element.
     */
    public class ProjectData : MetaData {

        /// <summary>
        /// A project holds the same top-level kinds as a package plus EcoPackage, but no objects or
        /// notes. All three of its properties carry a true flag.
        /// </summary>
        public ProjectData() : base("Project", "Category_Project") {
            addChild("Class");
            addChild("Interface");
            addChild("Package");
            addChild("EcoPackage");

            addProperty("$name", true);
            addProperty("Path", true);
            addProperty("$libraryImport", true);
        }

    }

    /**
     * Class containing information about Package meta element.
     */
     public class PackageData : NodeMetaData {

        public PackageData() : base("Package") {
            addChild("Class");
            addChild("Interface");
            addChild("Package");

            // Dependency links from a package may also point at objects, while note links reach
            // only notes.
            addOutgoing("Dependency Link", "Class", "Interface", "Object", "Package");
            addOutgoing("Note Link", "Note");

            addProperty("Alias", false);
            addProperty("$name", false);
            addProperty("Package", true);
            addProperty("@stereotype", false);
            addProperty("@url", false);
            addProperty("$libraryImport", true);
        }
     }
    /**
      * Class containing information about Package Diagram meta element.
      */
    public class DefaultClassDiagramData : DiagramMetaData {
        /// <summary>
        /// Registers the metaclass "Package Diagram", a name that does not match the class. Its
        /// children and properties equal those of ClassDiagramData, except that $name is flagged
        /// true here and false there.
        /// </summary>
        public DefaultClassDiagramData()
        : base("Package Diagram") {
            addChild("Class");
            addChild("Interface");
            addChild("Package");
            addChild("Object");
            addChild("Note");

            addProperty("Alias", false);
            addProperty("$name", true);
            addProperty("Package", true);
            addProperty("@stereotype", false);
            addProperty("$type", true);
            addProperty("@url", false);
        }
    }
    /**
     * Class containing information about Class Diagram meta element.
     */
    public class ClassDiagramData : DiagramMetaData {
        /// <summary>
        /// Diagrams add Object and Note to the three kinds a package may contain.
        /// </summary>
        public ClassDiagramData()
        : base("Class Diagram") {
            addChild("Class");
            addChild("Interface");
            addChild("Package");
            addChild("Object");
            addChild("Note");
            addProperty("Alias", false);
            addProperty("$name", false);
            addProperty("Package", true);
            addProperty("@stereotype", false);
            addProperty("$type", true);
            addProperty("@url", false);
        }
    }
    public class ObjectData : NodeMetaData {

        public ObjectData() : base("Object") {
            addOutgoing("Dependency Link", "Class", "Interface", "Package", "Object");
            addOutgoing("Note Link", "Note");

            addProperty("@url", false);
        }
    }

     /**
     * Class containing information about Class meta element.
     */
    public class ClassData : NodeMetaData {

        public ClassData() : base("Class") {
            addChild("Class");
            addChild("Attribute");
            addChild("Operation");
            addChild("Property");
            // A class may generalize classes or interfaces, and its implementation links may
            // target a class as well as an interface.
            addOutgoing("Generalization Link", "Class", "Interface");
            addOutgoing("Implementation Link", "Interface", "Class");
            addOutgoing("Association Link", "Class", "Interface");

            addOutgoing("Dependency Link", "Class", "Interface", "Object", "Package");
            addOutgoing("Note Link", "Note");

            // Lets an association link have the same class at both ends; InterfaceData makes no
            // such call.
            addSelfLink("Association Link");

            addProperty("$abstract", false);
            addProperty("Alias", false);
            addProperty("@author", false);
            addProperty("ExtendsText", false);
            addProperty("$file", true);
            addProperty("ImplementsText", false);
            addProperty("$name", false);
            addProperty("Namespace", true);
            addProperty("Package", true);
            addProperty("$persistence", false);
            addProperty("Sealed", false);
            addProperty("Since", false);
            addProperty("@stereotype", false);
            addProperty("Version", false);
            addProperty("Visibility", false);
            addProperty("@url", false);

            // Body, Extends and Implements are grouped after the rest and are flagged true, like
            // $file, Namespace and Package.
            addProperty("Body", true);
            addProperty("Extends", true);
            addProperty("Implements", true);
        }
    }
    /**
	 * Class containing information about Interface meta element.
	 */
	public class InterfaceData : NodeMetaData {

		/// <summary>
		/// Compared with ClassData, an interface holds no attributes or nested classes and
		/// generalizes and implements only interfaces. It also has no self-link registration and
		/// lacks the $abstract, Sealed, ImplementsText and Implements properties.
		/// </summary>
		public InterfaceData() : base("Interface") {
			addChild("Operation");
			addChild("Property");
			addOutgoing("Generalization Link", "Interface");
			addOutgoing("Implementation Link", "Interface");
			addOutgoing("Association Link", "Interface", "Class");

            addOutgoing("Dependency Link", "Class", "Interface", "Object", "Package");
			addOutgoing("Note Link", "Note");

			addProperty("Alias", false);
			addProperty("@author", false);
			addProperty("ExtendsText", false);
			addProperty("$file", true);
			addProperty("$name", false);
			addProperty("Namespace", true);
			addProperty("Package", true);
			addProperty("$persistence", false);
            addProperty("Since", false);
			addProperty("@stereotype", false);
			addProperty("Version", false);
			addProperty("Visibility", false);
            addProperty("@url", false);

			addProperty("Body", true);
			addProperty("Extends", true);
		}
	}

    /**
     * Class containing information about Operation meta element.
     */
    public class OperationData : NodeMetaData {

        /// <summary>
        /// Operations declare no children or links. Params, Body, Constructor, Destructor,
        /// Parameters and Signature are the only entries flagged true.
        /// </summary>
        public OperationData() : base("Operation") {
            addProperty("$abstract", false);
            addProperty("Alias", false);
            addProperty("Extern", false);
            addProperty("Input", false);
            addProperty("$name", false);
            addProperty("New", false);
            addProperty("Output", false);
            addProperty("Override", false);
            addProperty("Params", true);
            addProperty("PostCondition", false);
            addProperty("PreCondition", false);
            addProperty("ReturnValue", false);
            addProperty("Semantics", false);
            addProperty("Static", false);
            addProperty("Sealed", false);
            addProperty("@stereotype", false);
            addProperty("Time", false);
            addProperty("TypeName", false);
            addProperty("Virtual", false);
            addProperty("Visibility", false);
            addProperty("@url", false);
            addProperty("ReturnTypeName", false);
            addProperty("$shortType", false);
            addProperty("ReturnTypeRefElement", false);

            addProperty("Body", true);
            addProperty("Constructor", true);
            addProperty("Destructor", true);
            addProperty("Parameters", true);
            addProperty("Signature", true);
            addProperty("$constructorInitializer", false);
       }
    }

    /**
     * Class containing information about Attribute meta element.
     */
    public class AttributeData : NodeMetaData {

        /// <summary>
        /// Body is the only attribute property flagged true. TypeRefElement is false here, while
        /// PropertyData flags it true.
        /// </summary>
        public AttributeData() : base("Attribute") {
            addProperty("Alias", false);
            addProperty("Const", false);
            addProperty("InitialValue", false);
            addProperty("$name", false);
            addProperty("New", false);
            addProperty("ReadOnlyModifier", false);
            addProperty("Static", false);
            addProperty("@stereotype", false);
            addProperty("TypeName", false);
            addProperty("$shortType", false);
            addProperty("Visibility", false);
            addProperty("@url", false);
            addProperty("TypeRefElement", false);

            addProperty("Body", true);
       }
    }
    /**
	 * Class containing information about Property meta element.
	 */
	public class PropertyData : NodeMetaData {

		/// <summary>
		/// Getter, Setter, Params, TypeRefElement and Body are the property entries flagged true.
		/// </summary>
		public PropertyData() : base("Property") {
			addProperty("Alias", false);
			addProperty("@stereotype", false);
			addProperty("Getter", true);
			addProperty("$name", false);
			addProperty("Setter", true);
			addProperty("Static", false);
			addProperty("Virtual", false);
			addProperty("$abstract", false);
			addProperty("Override", false);
			addProperty("New", false);
			addProperty("@url", false);
			addProperty("Visibility", false);
			addProperty("TypeName", false);
			addProperty("Params", true);
			addProperty("$shortType", false);
			addProperty("TypeRefElement", true);

			addProperty("Body", true);
		}
	}
	/**
	 * Class containing information about AssociationLink meta element.
	 */
	public class AssociationLinkData : LinkMetaData {

		/// <summary>
		/// Link metadata registers properties only. An association carries a role, a cardinality
		/// and a qualifier for each end, all flagged false.
		/// </summary>
		public AssociationLinkData() : base("Association Link") {
			addProperty("@label", false);
			addProperty("@associationAsClass", false);
			addProperty("@clientRole", false);
			addProperty("@clientCardinality", false);
			addProperty("@clientQualifier", false);
			addProperty("@supplierRole", false);
			addProperty("@supplierCardinality", false);
			addProperty("@supplierQualifier", false);
			addProperty("@link", false);
			addProperty("@stereotype", false);
			addProperty("@url", false);
		}
	}

    /**
	 * Class containing information about GeneralizationLink meta element.
	 */
	public class GeneralizationLinkData : LinkMetaData {

		public GeneralizationLinkData() : base("Generalization Link") {
			addProperty("@url", false);
		}
	}

    /**
	 * Class containing information about ImplementationLink meta element.
	 */
	public class ImplementationLinkData : LinkMetaData {

		public ImplementationLinkData() : base("Implementation Link") {
			addProperty("@url", false);
		}
	}

}

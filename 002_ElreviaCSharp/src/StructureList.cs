namespace Elrevia.CSharp {
using Elrevia.Studio.ToolsAPI;

// UsesStructureListNode represents the "Uses" node in the Structure
// pane.

class UsesStructureListNode : StructureListNode {
    /// <summary>
    /// Heading text comes from the localized string resources, so the key string must match an
    /// entry there.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strImports");
        }
    }
}

// PublicVisStructureListNode represents the "Public" node in the Structure
// pane.

class PublicVisStructureListNode : StructureListNode {
    /// <summary>
    /// Grouping heading for members with no other access keyword only when sorted by visibility;
    /// otherwise members go straight under their container.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strPublic");
        }
    }
}

// PrivateVisStructureListNode represents the "Private" node in the Structure
// pane.

class PrivateVisStructureListNode : StructureListNode {
    /// <summary>
    /// Also receives members with no modifiers at all, and members whose access bits match no other
    /// heading.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strPrivate");
        }
    }
}

// ProtectedVisStructureListNode represents the "Protected" node in the Structure
// pane.

class ProtectedVisStructureListNode : StructureListNode {
    /// <summary>
    /// Only members whose access bits are exactly Protected land here; Protected combined with
    /// Internal has its own heading.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strProtected");
        }
    }
}

// InternalVisStructureListNode represents the "Internal" node in the Structure
// pane.

class InternalVisStructureListNode : StructureListNode {
    /// <summary>
    /// Only members whose access bits are exactly Internal land here.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strInternal");
        }
    }
}

// ProtectedInternalVisStructureListNode represents the "Protected Internal" node in the Structure
// pane.

class ProtectedInternalVisStructureListNode : StructureListNode {
    /// <summary>
    /// Used for members whose access bits are Protected and Internal together.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strProtectedInternal");
        }
    }
}

// FieldStructureListNode represents the "Fields" node in the Structure
// pane.

class FieldStructureListNode : StructureListNode {
    /// <summary>
    /// Holds both constants and fields, at namespace level and inside types.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strFields");
        }
    }
}

// PropertyStructureListNode represents the "Properties" node in the Structure
// pane.

class PropertyStructureListNode : StructureListNode {
    /// <summary>
    /// Holds properties, indexers, events and accessors when grouping by kind.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strProperties");
        }
    }
}

// MethodStructureListNode represents the "Methods" node in the Structure
// pane.

class MethodStructureListNode : StructureListNode {
    /// <summary>
    /// Holds methods, constructors and destructors when grouping by kind.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strMethods");
        }
    }
}

// InterfaceStructureListNode represents the "Interfaces" node in the Structure
// pane.

class InterfaceStructureListNode : StructureListNode {
    /// <summary>
    /// Holds the unresolved names gathered from a type's base list, not interface declarations.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strInterfaces");
        }
    }
}

// ClassStructureListNode represents the "Classes" node in the Structure
// pane.

class ClassStructureListNode : StructureListNode {
    /// <summary>
    /// Holds classes, structs and interface declarations alike.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strClasses");
        }
    }
}

// TypeStructureListNode represents the "Types" node in the Structure
// pane.

class TypeStructureListNode : StructureListNode {
    /// <summary>
    /// Holds aliases, enums and delegates.
    /// </summary>
    internal override string Caption {
        get {
            return GlobalResources.GetString("strTypes");
        }
    }
}


} // namespace Elrevia.CSharp

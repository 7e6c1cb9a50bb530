/// <summary>
/// Answers access and modifier questions about a reflected class by reading flags of its CLR type
/// through the owning SciClassElement. Nothing can be written: the setter is empty, and CanSet and
/// Writable return false.
/// </summary>
internal class PropertyBag : Elrevia.SCI.SciProperties {
    public PropertyBag(SciClassElement c) {
        owner = c;
    }
    public bool this[Elrevia.SCI.SciProperty property] {
        get {
            switch (property) {
            case Elrevia.SCI.SciProperty.Public:
                return owner.GetClrType().IsPublic || owner.GetClrType().IsNestedPublic;
            case Elrevia.SCI.SciProperty.Protected:
                return owner.GetClrType().IsNestedFamily;
            case Elrevia.SCI.SciProperty.Internal:
                // IsNotPublic covers top-level types only; a nested internal type is IsNestedAssembly.
                return owner.GetClrType().IsNotPublic || owner.GetClrType().IsNestedAssembly;
            case Elrevia.SCI.SciProperty.Private:
                return owner.GetClrType().IsNestedPrivate;
            case Elrevia.SCI.SciProperty.Abstract:
                // Only class-kind elements report Abstract, since reflection also marks interfaces
                // as abstract.
                return Elrevia.SCI.SciElementKind.Class == owner.Kind && owner.GetClrType().IsAbstract;
            case Elrevia.SCI.SciProperty.Sealed:
                // Reflection marks value types and static classes as sealed, so they report Sealed
                // too.
                return owner.GetClrType().IsSealed;
            default:
                return false;
            }
        }
        set {
        }
    }
    bool Elrevia.SCI.SciProperties.CanSet(Elrevia.SCI.SciProperty property, bool value) {
        return false;
    }
    /// <summary>
    /// New and Unsafe are readable, but the indexer has no case for them, so they read as false.
    /// </summary>
    bool Elrevia.SCI.SciProperties.Readable(Elrevia.SCI.SciProperty property) {
        switch (property) {
        case Elrevia.SCI.SciProperty.Public:
        case Elrevia.SCI.SciProperty.Private:
        case Elrevia.SCI.SciProperty.Protected:
        case Elrevia.SCI.SciProperty.Internal:
        case Elrevia.SCI.SciProperty.Sealed:
        case Elrevia.SCI.SciProperty.Abstract:
        case Elrevia.SCI.SciProperty.New:
        case Elrevia.SCI.SciProperty.Unsafe:
            return true;
        default:
            return false;
        }
    }
    bool Elrevia.SCI.SciProperties.Writable(Elrevia.SCI.SciProperty property) {
        return false;
    }
    private SciClassElement owner;
}

using System.Reflection;
using Elrevia.SCI;

/// <summary>
/// Reports modifiers of a property through one of its accessor methods, chosen by the compound
/// member.
/// </summary>
internal class AccessorSciProperties : SciProperties {
    private CompoundMemberBase compoundMember;
    public AccessorSciProperties(CompoundMemberBase compoundMember) {
        this.compoundMember = compoundMember;
    }
    public bool this[SciProperty property] {
        get {
            // The accessor is fetched before the switch, so a null result throws on any case that
            // dereferences it.
            MethodInfo methodInfo = this.compoundMember.GetAccessorToReadProps();
            switch (property) {
                case SciProperty.CanHandleException:
                    return false;
                case SciProperty.Visibility_Public:
                    return methodInfo.IsPublic;
                case SciProperty.Visibility_Protected:
                    return methodInfo.IsFamily;
                case SciProperty.Visibility_Package:
                    return methodInfo.IsAssembly;
                case SciProperty.Visibility_Private:
                    return methodInfo.IsPrivate;
                case SciProperty.Visibility_Friendly:
                    return methodInfo.IsFamilyAndAssembly;
                case SciProperty.Attribute_Static:
                    return methodInfo.IsStatic;
                case SciProperty.Attribute_Virtual:
                    return methodInfo.IsVirtual;
                case SciProperty.Attribute_Final:
                    return methodInfo.IsFinal;
                case SciProperty.Attribute_Transient:
                    return false;
                case SciProperty.Attribute_Abstract:
                    return methodInfo.IsAbstract;
                case SciProperty.Throws:
                    return false;
                default:
                    break;
            }
            return false;
        }
        set {
        }
    }
    bool SciProperties.CanSet(SciProperty property, bool value) {
        return false;
    }
    /// <summary>
    /// Unlike methods, no throws-related properties are listed as readable for accessors.
    /// </summary>
    bool SciProperties.Readable(SciProperty property) {
        switch (property) {
            case SciProperty.Visibility_Public:
            case SciProperty.Visibility_Protected:
            case SciProperty.Visibility_Package:
            case SciProperty.Visibility_Private:
            case SciProperty.Visibility_Friendly:
            case SciProperty.Attribute_Static:
            case SciProperty.Attribute_Virtual:
            case SciProperty.Attribute_Final:
            case SciProperty.Attribute_Abstract:
            case SciProperty.Attribute_Transient:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }
    public virtual bool Writable(SciProperty property) {
        return false;
    }
}

/*
 * Answers yes/no property queries about an accessor by reading reflection flags from the
 * MethodInfo that the compound member returns for reading properties. The indexer maps each
 * SciProperty to one flag. Readable lists which properties a caller may ask about. Every write
 * path (the indexer setter, CanSet, Writable) refuses or ignores changes.
 */
using System.Reflection;
using Elrevia.SCI;

internal class AccessorSciProperties : SciProperties {
    private CompoundMemberBase compoundMember;
    public AccessorSciProperties(CompoundMemberBase compoundMember) {
        this.compoundMember = compoundMember;
    }
    public bool this[SciProperty property] {
        get {
            // The MethodInfo is fetched on every read and not kept in a field, so the answer
            // follows whatever accessor the compound member returns at that moment.
            MethodInfo methodInfo = this.compoundMember.GetAccessorToReadProps();
            switch (property) {
                case SciProperty.CanHandleException:
                    return false;
                case SciProperty.Public:
                    return methodInfo.IsPublic;
                case SciProperty.Protected:
                    // IsFamily is the reflection flag for protected, IsAssembly for internal, and
                    // IsFamilyAndAssembly (the Visibility_Friendly case) for private protected.
                    return methodInfo.IsFamily;
                case SciProperty.Internal:
                    return methodInfo.IsAssembly;
                case SciProperty.Private:
                    return methodInfo.IsPrivate;
                case SciProperty.Visibility_Friendly:
                    return methodInfo.IsFamilyAndAssembly;
                case SciProperty.Static:
                    return methodInfo.IsStatic;
                case SciProperty.Virtual:
                    return methodInfo.IsVirtual;
                case SciProperty.Sealed:
                    // IsFinal marks a method that cannot be overridden further.
                    return methodInfo.IsFinal;
                case SciProperty.Attribute_Transient:
                    return false;
                case SciProperty.Abstract:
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
    bool SciProperties.Readable(SciProperty property) {
        switch (property) {
            case SciProperty.Public:
            case SciProperty.Protected:
            case SciProperty.Internal:
            case SciProperty.Private:
            case SciProperty.Visibility_Friendly:
            case SciProperty.Static:
            case SciProperty.Virtual:
            case SciProperty.Sealed:
            case SciProperty.Abstract:
            // Attribute_Transient is listed as readable even though the indexer always reports it
            // as false.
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

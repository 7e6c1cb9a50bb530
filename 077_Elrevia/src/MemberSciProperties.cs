/*
 * Answers yes/no property queries about a reflected method or constructor by reading the
 * MethodBase that the ReflectedMethod supplies. Constructor is detected from MemberType, and
 * visibility and modifiers come from MethodBase flags. The exception- and parameter-related
 * properties return false without consulting reflection. Readable and the indexer cover different
 * sets: Constructor is computed but not listed, while Attribute_Transient, ThrowsInheritance and
 * InheritsThrows are listed but always false.
 */
using System;
using System.Reflection;
using Elrevia.SCI;
using Attribute=System.Attribute;
using Type=System.Type;

internal class MemberSciProperties : SciProperties {
    private ReflectedMethod method;
    public MemberSciProperties(ReflectedMethod m) {
        this.method = m;
    }
    public bool this[SciProperty property] {
        get {
            switch (property) {
                case SciProperty.Constructor:
                    // MethodBase covers both methods and constructors, so MemberType tells them
                    // apart: a ConstructorInfo reports MemberTypes.Constructor and a MethodInfo
                    // reports MemberTypes.Method.
                    return this.method.GetMethodBase().MemberType == MemberTypes.Constructor;
                case SciProperty.CanHandleException:
                    return false;
                case SciProperty.FormalParametersCount:
                    return false;
                case SciProperty.Public:
                    return this.method.GetMethodBase().IsPublic;
                case SciProperty.Protected:
                    // IsFamily means protected, IsAssembly internal, IsFamilyAndAssembly private
                    // protected, and IsFinal (the Sealed case) a method that cannot be overridden
                    // further.
                    return this.method.GetMethodBase().IsFamily;
                case SciProperty.Internal:
                    return this.method.GetMethodBase().IsAssembly;
                case SciProperty.Private:
                    return this.method.GetMethodBase().IsPrivate;
                case SciProperty.Visibility_Friendly:
                    return this.method.GetMethodBase().IsFamilyAndAssembly;
                case SciProperty.Static:
                    return this.method.GetMethodBase().IsStatic;
                case SciProperty.Virtual:
                    return this.method.GetMethodBase().IsVirtual;
                case SciProperty.Sealed:
                    return this.method.GetMethodBase().IsFinal;
                case SciProperty.Attribute_Transient:
                    return false;
                case SciProperty.Abstract:
                    return this.method.GetMethodBase().IsAbstract;
                case SciProperty.Throws:
                    return false;
                case SciProperty.ThrowsInheritance:
                    return false;
                case SciProperty.InheritsThrows:
                    return false;
                default:
                    break;
            }
            return false;
        }
        // Assignments through the indexer are ignored, and CanSet and Writable return false for
        // every property, so callers cannot change any of these flags.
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
            case SciProperty.Sealed:
            case SciProperty.Abstract:
            case SciProperty.Virtual:
            case SciProperty.Attribute_Transient:
            case SciProperty.ThrowsInheritance:
            case SciProperty.InheritsThrows:
                {
                    return true;
                }
            default:
                {
                    return false;
                }
        }
    }
    bool SciProperties.Writable(SciProperty property) {
        return false;
    }
}

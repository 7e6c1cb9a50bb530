/*
 * Answers yes/no property queries about a field by reading the FieldInfo that the field member
 * supplies. Reflection flags cover visibility, static, readonly (IsInitOnly) and const
 * (IsLiteral). Volatile has no such flag and is found among the field's required custom modifiers.
 * Readable lists exactly the nine properties the indexer computes, and every write path refuses or
 * ignores changes.
 */
using System;
using System.Runtime.CompilerServices;
using Elrevia.SCI;

internal class FieldSciProperties : SciProperties {
    private FieldMember field;
    public FieldSciProperties(FieldMember @field) {
        this.field = @field;
    }
    public bool this[SciProperty property] {
        get {
            switch (property) {
                case SciProperty.CanHandleException:
                    return false;
                case SciProperty.Public:
                    return this.field.GetFieldInfo().IsPublic;
                case SciProperty.Protected:
                    // IsFamily means protected, IsAssembly internal, and IsFamilyAndAssembly
                    // private protected.
                    return this.field.GetFieldInfo().IsFamily;
                case SciProperty.Internal:
                    return this.field.GetFieldInfo().IsAssembly;
                case SciProperty.Private:
                    return this.field.GetFieldInfo().IsPrivate;
                case SciProperty.Visibility_Friendly:
                    return this.field.GetFieldInfo().IsFamilyAndAssembly;
                case SciProperty.Static:
                    return this.field.GetFieldInfo().IsStatic;
                case SciProperty.ReadOnly:
                    return this.field.GetFieldInfo().IsInitOnly;
                case SciProperty.Const:
                    return this.field.GetFieldInfo().IsLiteral;
                case SciProperty.Volatile: {
                        // A volatile field carries IsVolatile among its required custom modifiers
                        // (modreq), so the property is true when that type is in the array. A
                        // field with no modifiers gives an empty array, where IndexOf returns -1.
                        System.Type[] vtop = this.field.GetFieldInfo().GetRequiredCustomModifiers();
                        return Array.IndexOf(vtop, typeof(IsVolatile)) >= 0;
                    }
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
            case SciProperty.ReadOnly:
            case SciProperty.Const:
            case SciProperty.Volatile: {
                    return true;
                }
            default: {
                    return false;
                }
        }
    }
    bool SciProperties.Writable(SciProperty property) {
        return false;
    }
}

using System;
using System.Runtime.CompilerServices;
using Elrevia.SCI;

/// <summary>
/// Reports field modifiers; ReadOnly maps to init-only and Const to literal fields.
/// </summary>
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
                case SciProperty.Visibility_Public:
                    return this.field.GetFieldInfo().IsPublic;
                case SciProperty.Visibility_Protected:
                    return this.field.GetFieldInfo().IsFamily;
                case SciProperty.Visibility_Package:
                    return this.field.GetFieldInfo().IsAssembly;
                case SciProperty.Visibility_Private:
                    return this.field.GetFieldInfo().IsPrivate;
                case SciProperty.Visibility_Friendly:
                    return this.field.GetFieldInfo().IsFamilyAndAssembly;
                case SciProperty.Attribute_Static:
                    return this.field.GetFieldInfo().IsStatic;
                case SciProperty.Attribute_ReadOnly:
                    return this.field.GetFieldInfo().IsInitOnly;
                case SciProperty.Attribute_Const:
                    return this.field.GetFieldInfo().IsLiteral;
                case SciProperty.Attribute_Volatile: {
                        // Volatile is not a FieldInfo flag; it appears as a required custom
                        // modifier on the field signature, so it is looked up there.
                        System.Type[] vtop = this.field.GetFieldInfo().GetRequiredCustomModifiers();
                        // IndexOf returns -1 when the modifier is absent, so the test is at or
                        // above zero.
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
            case SciProperty.Visibility_Public:
            case SciProperty.Visibility_Protected:
            case SciProperty.Visibility_Package:
            case SciProperty.Visibility_Private:
            case SciProperty.Visibility_Friendly:
            case SciProperty.Attribute_Static:
            case SciProperty.Attribute_ReadOnly:
            case SciProperty.Attribute_Const:
            case SciProperty.Attribute_Volatile: {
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

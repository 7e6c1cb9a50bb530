/*
 * Answers three yes/no queries about a method parameter from the ParameterInfo returned by
 * GetSite: by-reference passing, out, and params arrays. Any exception while fetching or reading
 * that info makes the answer false. Write paths refuse or ignore changes.
 */
using System;
using System.Reflection;
using Elrevia.SCI;
using Attribute = System.Attribute;
using Type = System.Type;

internal class ParameterSciProperties : SciProperties {
    private ParameterElement parameter;
    public ParameterSciProperties(ParameterElement p) {
        this.parameter = p;
    }
    public bool this[SciProperty property] {
        get {
            ParameterInfo info;
            try {
                info = this.parameter.GetSite();
                switch (property) {
                    case SciProperty.Parameter_ByRef:
                        // IsByRef is true for ref, out and in parameters alike, since all are
                        // passed by reference; IsOut tells out apart.
                        return info.ParameterType.IsByRef;
                    case SciProperty.Parameter_Out:
                        return info.IsOut;
                    case SciProperty.Parameter_Params:
                        // A params array parameter is marked with ParamArrayAttribute.
                        return Attribute.IsDefined(info, typeof(ParamArrayAttribute));
                    default:
                        break;
                }
            } catch (Exception) {
                return false;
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
            case SciProperty.Parameter_ByRef:
            case SciProperty.Parameter_Out:
            case SciProperty.Parameter_Params: {
                    return true;
                }
            default: {
                    return false;
                }
        }
    }
    public virtual bool Writable(SciProperty property) {
        return false;
    }
}

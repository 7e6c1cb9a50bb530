// Stands in for the outside web forms designer library (Microsoft.VisualStudio.Web), which no
// registry serves: the types the web forms designer interop (011) names. Its host application
// registers these serializers with the type resolver; they serialize as the framework's own do.
using System.ComponentModel.Design.Serialization;

namespace Microsoft.VisualStudio.Web.WebForms
{
    /// <summary>Serializes a web form's components to code.</summary>
    public class WebFormCodeDomSerializer : CodeDomSerializer
    {
    }

    /// <summary>Serializes a web form's root component to code.</summary>
    public class RootCodeDomSerializer : CodeDomSerializer
    {
    }

    /// <summary>Serializes a web form's controls to code.</summary>
    public class ControlCodeDomSerializer : CodeDomSerializer
    {
    }
}

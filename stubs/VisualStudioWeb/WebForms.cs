// Stands in for the outside web forms designer library (Microsoft.VisualStudio.Web), which no
// registry serves: the types the web forms designer interop (011) names. Its host application
// registers these serializers with the type resolver; they serialize as the framework's own do.
using System.CodeDom;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;

namespace Microsoft.VisualStudio.Web.WebForms
{
    /// <summary>Serializes a web form's components to code.</summary>
    public class WebFormCodeDomSerializer : CodeDomSerializer
    {
    }

    /// <summary>
    /// Serializes a web form's root component to code: the designer's loader hands it the page's
    /// class declaration and takes back the root's; the framework's type serializer does the work.
    /// </summary>
    public class RootCodeDomSerializer : CodeDomSerializer
    {
        public override object Deserialize(IDesignerSerializationManager manager, object codeObject)
        {
            return new TypeCodeDomSerializer().Deserialize(manager, (CodeTypeDeclaration)codeObject);
        }

        public override object Serialize(IDesignerSerializationManager manager, object value)
        {
            IContainer container = (IContainer)manager.GetService(typeof(IContainer));
            return new TypeCodeDomSerializer().Serialize(manager, value, container == null ? null : container.Components);
        }
    }

    /// <summary>Serializes a web form's controls to code.</summary>
    public class ControlCodeDomSerializer : CodeDomSerializer
    {
    }
}

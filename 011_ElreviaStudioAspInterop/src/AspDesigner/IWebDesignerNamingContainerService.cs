// The web designer's naming container service (Elrevia.Studio.AspDesigner, missing from the
// parts), with the member its caller in this part names.
using System.ComponentModel;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>The components of a page, those inside its naming containers too.</summary>
    public interface IWebDesignerNamingContainerService
    {
        ComponentCollection NestedComponents { get; }

        /// <summary>The page's components, its root among them.</summary>
        ComponentCollection AllComponentsAndRoot { get; }

        /// <summary>The naming container that holds an element's control.</summary>
        INamingContainerAccess GetNamingContainer(Elrevia.mshtml.IHTMLElement htmlElement);
    }
}

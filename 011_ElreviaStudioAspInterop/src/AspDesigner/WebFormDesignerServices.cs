// The web form designer's services that the host's markup file (AspInteropFile) creates
// (Elrevia.Studio.AspDesigner, missing from the parts): its designer loaders, the reference
// manager, the theme and resource services, the name extenders and the run-at control makers.
// Written from their callers in this part, with only the members these call.
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;
using Elrevia.mshtml;
using Elrevia.Studio.Host;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>Loads a web form's code-behind through the CodeDom serializers (042's loader).</summary>
    public class NewAspDesignerLoader : NewDesignerLoader
    {
        public NewAspDesignerLoader(NewCodeDomManager codeDomManager) : base(codeDomManager)
        {
        }
    }

    /// <summary>Loads a markup file's code; its HTML is loaded by the HTML designer.</summary>
    public class NewAspHtmlDesignerLoader : NewAspDesignerLoader
    {
        public NewAspHtmlDesignerLoader(NewCodeDomManager codeDomManager) : base(codeDomManager)
        {
        }
    }

    /// <summary>Loads a web form's code-behind through 042's older CodeDom loader.</summary>
    public class AspDesignerLoader : CodeDomDesignerLoader
    {
        public AspDesignerLoader(OldCodeDomManager codeDomManager, DesignSurface designSurface) : base(codeDomManager, designSurface)
        {
        }
    }

    /// <summary>The older loader of a markup file's code; its HTML is loaded by the HTML designer.</summary>
    public class AspHtmlDesignerLoader : AspDesignerLoader
    {
        public AspHtmlDesignerLoader(OldCodeDomManager codeDomManager, DesignSurface designSurface) : base(codeDomManager, designSurface)
        {
        }
    }

    /// <summary>The web form designer's reference manager, as it is registered.</summary>
    public interface IElreviaWebFormReferenceManager : IWebFormReferenceManager
    {
        /// <summary>Notes the page's control names as they are now.</summary>
        void TakeControlNamesSnapshot();
    }

    /// <summary>
    /// Finds the types of a page's tags: asp: tags name the framework's web controls, other
    /// prefixes the types the designer host resolves.
    /// </summary>
    public class ElreviaWebFormReferenceManager : IElreviaWebFormReferenceManager, IDisposable
    {
        private IDesignerHost host;

        public ElreviaWebFormReferenceManager(IDesignerHost host, CodeDomManager codeDomManager)
        {
            this.host = host;
        }

        public Type GetObjectType(string tagPrefix, string typeName)
        {
            if (string.Equals(tagPrefix, "asp", StringComparison.OrdinalIgnoreCase))
            {
                return typeof(WebControl).Assembly.GetType("System.Web.UI.WebControls." + typeName, false, true);
            }
            return host == null ? null : host.GetType(typeName);
        }

        public string GetTagPrefix(Type objectType)
        {
            return objectType != null && objectType.Assembly == typeof(WebControl).Assembly ? "asp" : null;
        }

        public string GetRegisterDirectives()
        {
            IRegisterDirectiveService directives = host == null ? null : (IRegisterDirectiveService)host.GetService(typeof(IRegisterDirectiveService));
            return directives == null ? string.Empty : directives.GetNewDirectives(false);
        }

        private ArrayList controlNames = new ArrayList();

        public void TakeControlNamesSnapshot()
        {
            controlNames.Clear();
            foreach (IComponent component in host.Container.Components)
            {
                if (component is Control && component.Site != null)
                {
                    controlNames.Add(component.Site.Name);
                }
            }
        }

        public void Dispose()
        {
            host = null;
        }
    }

    /// <summary>The designer's themes: a page here has none, so no theme provider is given.</summary>
    public class DesignTimeThemeService : IThemeResolutionService, IDisposable
    {
        public DesignTimeThemeService(IDesignerHost host)
        {
        }

        public ThemeProvider GetStylesheetThemeProvider()
        {
            return null;
        }

        public ThemeProvider GetThemeProvider()
        {
            return null;
        }

        public ThemeProvider[] GetAllThemeProviders()
        {
            return new ThemeProvider[0];
        }

        public void Dispose()
        {
        }
    }

    /// <summary>The designer's resource providers: none (local resources are not shown here).</summary>
    public class DummyDesignTimeResourceProviderFactoryService : IDesignTimeResourceProviderFactoryService, IDisposable
    {
        public DesignTimeResourceProviderFactory GetFactory()
        {
            return null;
        }

        public void Dispose()
        {
        }
    }

    /// <summary>Gives a page's components that are no controls (which have an ID) a Name property.</summary>
    [ProvideProperty("Name", typeof(IComponent))]
    public class NameExtenderProvider : IExtenderProvider
    {
        private readonly IDesignerHost host;

        public NameExtenderProvider(IDesignerHost host)
        {
            this.host = host;
        }

        public virtual bool CanExtend(object extendee)
        {
            IComponent component = extendee as IComponent;
            return component != null && !(component is Control) && component.Site != null && component != host.RootComponent
                && TypeDescriptor.GetAttributes(component)[typeof(InheritanceAttribute)].Equals(InheritanceAttribute.NotInherited);
        }

        [DesignOnly(true), ParenthesizePropertyName(true)]
        public string GetName(IComponent component)
        {
            return component.Site == null ? null : component.Site.Name;
        }

        public void SetName(IComponent component, string name)
        {
            component.Site.Name = name;
        }
    }

    /// <summary>The Name of an inherited component, which cannot be changed.</summary>
    [ProvideProperty("Name", typeof(IComponent))]
    public class InheritedNameExtenderProvider : IExtenderProvider
    {
        private readonly IDesignerHost host;

        public InheritedNameExtenderProvider(IDesignerHost host)
        {
            this.host = host;
        }

        public bool CanExtend(object extendee)
        {
            IComponent component = extendee as IComponent;
            return component != null && !(component is Control) && component.Site != null && component != host.RootComponent
                && !TypeDescriptor.GetAttributes(component)[typeof(InheritanceAttribute)].Equals(InheritanceAttribute.NotInherited);
        }

        [DesignOnly(true), ParenthesizePropertyName(true), ReadOnly(true)]
        public string GetName(IComponent component)
        {
            return component.Site == null ? null : component.Site.Name;
        }
    }

    /// <summary>Makes the server control of an element marked runat="server" from its markup.</summary>
    public class RunAtControlCreator
    {
        private readonly IDesignerHost host;
        private readonly bool loading;

        public RunAtControlCreator(IDesignerHost host, bool loading)
        {
            this.host = host;
            this.loading = loading;
        }

        /// <summary>The element's control, added to the page under its ID; an ErrorControl where its markup does not parse.</summary>
        public Control CreateControl(IHTMLElement htmlElement)
        {
            string id = htmlElement.getAttribute("id", 0) as string;
            if (!string.IsNullOrEmpty(id) && host.Container.Components[id] is Control)
            {
                return (Control)host.Container.Components[id];
            }
            Control control;
            try
            {
                control = ControlParser.ParseControl(host, Elrevia.Studio.AspHost.ErrorControl.CleanBorlTags(htmlElement.outerHTML));
            }
            catch (Exception)
            {
                return new Elrevia.Studio.AspHost.ErrorControl();
            }
            if (control != null)
            {
                host.Container.Add(control, string.IsNullOrEmpty(id) ? null : id);
            }
            return control;
        }
    }

    /// <summary>Walks an element's children and makes the controls of those marked runat="server".</summary>
    public class RunAtScanner
    {
        private readonly RunAtControlCreator creator;

        public RunAtScanner(IDesignerHost host, bool loading)
        {
            creator = new RunAtControlCreator(host, loading);
        }

        public RunAtScanner(IDesignerHost host) : this(host, false)
        {
        }

        /// <summary>Makes the controls of the selected elements (a control range) marked runat="server", and of their children.</summary>
        public void CreateRunAtControlSelection(object range, IHTMLDocument2 document)
        {
            IHTMLControlRange controls = range as IHTMLControlRange;
            for (int i = 0; controls != null && i < controls.length; i++)
            {
                IHTMLElement element = controls.item(i);
                if (string.Equals(element.getAttribute("runat", 0) as string, "server", StringComparison.OrdinalIgnoreCase))
                {
                    creator.CreateControl(element);
                }
                CreateRunAtControlChildren(element);
            }
        }

        public void CreateRunAtControlChildren(IHTMLElement parentElement)
        {
            for (IHTMLDOMNode child = parentElement == null ? null : ((IHTMLDOMNode)parentElement).firstChild; child != null; child = child.nextSibling)
            {
                IHTMLElement element = child as IHTMLElement;
                if (element == null)
                {
                    continue;
                }
                string runAt = element.getAttribute("runat", 0) as string;
                if (string.Equals(runAt, "server", StringComparison.OrdinalIgnoreCase))
                {
                    creator.CreateControl(element);
                }
                else
                {
                    CreateRunAtControlChildren(element);
                }
            }
        }
    }
}

/*
 * Entry point that the add-in framework calls. Initialize fills in the add-in's identity and,
 * outside registration, installs a process-wide web proxy taken from the host's settings. Exit and
 * AbortFunction stop the translation worker, and Setup forwards to the translation component.
 */
using System;
using Pass.AddIn.Core;

namespace DnAutoTranslation
{
    // The AddInComponent is instantiated by client applications that invoke the add-in.
    // It acts as the single source of access to the other add-in components and
    // exposes (for obvious reasons) the functions requested to be implemented by the add-in framework.
    internal class AddInComponent : Pass.AddIn.Framework.AddIn
    {     
        public override int Initialize(CPAIInit init, CPAIApplicationTools apptools, CPAIAddIn addin)
        {
            // Set the init members for client applications to reference 
            init.Ident = "AutoTranslation"; // unique among add-ins of this type for both vendors
            init.InfoText = "Uses different online providers for automatic translation";
            init.Name = "Auto Translation";
            init.Type = AddinType.Translation;
            init.Style = enmPAIStyle.Transient;

            // return after setting init members in case of registration
            if (init.IsRegistration) return AddInError.None;

            // proxy settings
            var avalue = apptools.GetProperty(ATProperties.Proxy) as String;
            // Without a proxy value, the system's default proxy is left as it is.
            if (!String.IsNullOrEmpty(avalue))
            {
                try
                {
                    var proxy = new System.Net.WebProxy();
                    var uri = new Uri(avalue);
                    proxy.Address = uri;

                    var username = apptools.GetProperty(ATProperties.ProxyUsername) as String;
                    var password = apptools.GetProperty(ATProperties.ProxyPassword) as String;
                    // Credentials are attached only when both the user name and the password are
                    // non-empty.
                    if (!String.IsNullOrEmpty(username) && !String.IsNullOrEmpty(password))
                        proxy.Credentials = new System.Net.NetworkCredential(username, password);

                    // Sets the default proxy for all later WebRequest-based traffic in the
                    // process, including the download of the provider list. An invalid address
                    // throws in Uri and is ignored, which leaves the default unchanged.
                    System.Net.WebRequest.DefaultWebProxy = proxy;
                }
                catch (Exception)
                {
                }
            }
            
            return AddInError.None;
        }

        public override int Exit()
        {
            AutoTranslator.Abort();
            return AddInError.None;
        }

        public override int AbortFunction(int cookie)
        {
            // The cookie is not used: any abort request stops the whole worker along with its
            // pending task.
            AutoTranslator.Abort();
            return AddInError.None;
        }

        public override int Setup()
        {
            // Setup does nothing if the requested component is not a TranslationComponent.
            var component = RequestComponent<Pass.AddIn.Framework.Translations>() as TranslationComponent;
            if (component != null)
                component.Setup();
            return AddInError.None;
        }
    }
}

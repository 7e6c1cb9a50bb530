/*
 * Binds the register-directive base service to the IDE's designer host. New tag prefixes are
 * passed to the HTML designer service so its editor knows the namespace. Loading reports whether
 * the web form designer is still loading the page.
 */
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Web.UI;
using Elrevia.Studio.AspDesigner;
using Elrevia.Studio.AspHost;
using Microsoft.VisualStudio.Web.WebForms;

namespace Elrevia.Studio.AspInterop
{
    internal class RegisterDirectiveService : BaseRegisterDirectiveService
    {
        private IDesignerHost host;

        public RegisterDirectiveService(IDesignerHost host) :
            base(host)
        {
            this.host = host;
        }

        protected override void AddNameSpaceToHtmlDesigner(string lowerTagPrefix)
        {
            IOTAAspDotNetHtmlDesigner ides = (IOTAAspDotNetHtmlDesigner)host.GetService(typeof(IOTAAspDotNetHtmlDesigner));
            // When the host has no HTML designer service, the prefix is not registered there.
            if (ides != null)
            {
                ides.AddNamespace(lowerTagPrefix);
            }
        }

        protected override bool Loading
        {
            get
            {
                IElreviaWebFormDesigner webForm = (IElreviaWebFormDesigner)host.GetService(typeof(IElreviaWebFormDesigner));
                // False when the web form designer service is missing.
                return webForm != null && webForm.Loading;
            }
        }
    }
}

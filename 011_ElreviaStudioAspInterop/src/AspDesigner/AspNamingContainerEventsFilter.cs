// The web designer's naming-container events filter (Elrevia.Studio.AspDesigner, missing from the
// parts). Its callers (AspInteropFile) only create it over a page's designer host, offer it as a
// service there and dispose of it; what it filters is not told by them, so it holds no more.
using System;
using System.ComponentModel.Design;

namespace Elrevia.Studio.AspDesigner
{
    public class AspNamingContainerEventsFilter : IDisposable
    {
        private IDesignerHost designerHost;

        public AspNamingContainerEventsFilter(IDesignerHost designerHost)
        {
            this.designerHost = designerHost;
        }

        /// <summary>Offers the filter as a service of the designer host.</summary>
        public void AddService()
        {
            designerHost.AddService(typeof(AspNamingContainerEventsFilter), this);
        }

        public void Dispose()
        {
            if (designerHost != null)
            {
                designerHost.RemoveService(typeof(AspNamingContainerEventsFilter));
                designerHost = null;
            }
        }
    }
}

// The web form designer's behaviour helpers (Elrevia.Studio.AspDesigner, missing from the parts),
// with the members the built files of this part call.
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.CompilerServices;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Web.UI.Design;
using Elrevia.mshtml;

namespace Elrevia.Studio.AspDesigner
{
    /// <summary>Finds what the designer has attached to an HTML element.</summary>
    public static class BehaviorUtils
    {
        /// <summary>
        /// Each element's designer behaviour, entered by the behaviour when it is attached to its
        /// element (BaseDesignerBehavior.InitializeElementStatus). An element without one has no
        /// control.
        /// </summary>
        private static readonly ConditionalWeakTable<IHTMLElement, IHtmlControlDesignerBehavior> behaviors =
            new ConditionalWeakTable<IHTMLElement, IHtmlControlDesignerBehavior>();

        /// <summary>Enters an element's behaviour, as the behaviour learns its element.</summary>
        internal static void Register(IHTMLElement element, IHtmlControlDesignerBehavior behavior)
        {
            if (element != null)
            {
                behaviors.Remove(element);
                behaviors.Add(element, behavior);
            }
        }

        /// <summary>The behaviour attached to an element, or null.</summary>
        public static IControlBehaviorAccess GetBehaviorFromElement(IHTMLElement element)
        {
            IHtmlControlDesignerBehavior behavior;
            return element != null && behaviors.TryGetValue(element, out behavior) ? behavior as IControlBehaviorAccess : null;
        }

        /// <summary>The behaviour of a control designer.</summary>
        public static IControlBehaviorAccess GetBehavior(ControlDesigner designer)
        {
            return designer == null ? null : designer.Behavior as IControlBehaviorAccess;
        }

        /// <summary>The behaviour of a sited control, through its designer.</summary>
        public static IControlBehaviorAccess GetBehaviorFromControl(Control control)
        {
            IDesignerHost host = control == null || control.Site == null ? null : (IDesignerHost)control.Site.GetService(typeof(IDesignerHost));
            return host == null ? null : GetBehavior(host.GetDesigner(control) as ControlDesigner);
        }

        /// <summary>The site of a designer's component, where it is the web designer's site.</summary>
        public static IControlViewAndTagSite GetControlDesignerSite(HtmlControlDesigner designer)
        {
            return designer == null || designer.Component == null ? null : designer.Component.Site as IControlViewAndTagSite;
        }

        /// <summary>The designer of the nearest control above the element that has one, or null.</summary>
        public static IDesigner GetNamingContainerDesigner(IHTMLElement element, IDesignerHost host)
        {
            for (IHTMLElement parent = element == null ? null : element.parentElement; parent != null; parent = parent.parentElement)
            {
                Control control = GetControlFromElement(parent);
                if (control != null && control is INamingContainer)
                {
                    return host.GetDesigner(control);
                }
            }
            return null;
        }

        /// <summary>The element, region index and control of the nearest behaviour above the behaviour's element.</summary>
        public static IHTMLElement GetRegionAndParentControlFromBehavior(IControlBehaviorAccess behavior, out int regionIndex, out Control control)
        {
            return GetRegionAndParentControlFromElement(null, behavior.HTMLElement, out regionIndex, out control);
        }

        /// <summary>The element, region index and control of the nearest behaviour above an element.</summary>
        public static IHTMLElement GetRegionAndParentControlFromElement(IWebFormDesignerAccess designer, IHTMLElement element, out int regionIndex, out Control control)
        {
            regionIndex = -1;
            control = null;
            for (IHTMLElement parent = element == null ? null : element.parentElement; parent != null; parent = parent.parentElement)
            {
                object index = parent.getAttribute(DesignerRegion.DesignerRegionAttributeName, 0);
                if (index != null && regionIndex < 0)
                {
                    int.TryParse(index.ToString(), out regionIndex);
                }
                control = GetControlFromElement(parent);
                if (control != null)
                {
                    return parent;
                }
            }
            return null;
        }

        /// <summary>Marks the view's element with its control's ID.</summary>
        public static void SetServerControlAttribute(IHTMLElement element, Control control)
        {
            if (element != null && control != null)
            {
                element.setAttribute(ServerControlAttribute, control.ID, 0);
            }
        }

        public static void RemoveServerControlAttribute(IHTMLElement element)
        {
            if (element != null)
            {
                element.removeAttribute(ServerControlAttribute, 0);
            }
        }

        private const string ServerControlAttribute = "__designer:serverControl";

        /// <summary>Writes a control's new size to it (an empty unit leaves that side as it was).</summary>
        public static void UpdateControlSize(Unit width, Unit height, IControlBehaviorAccess2 behavior)
        {
            WebControl control = behavior.Designer == null ? null : behavior.Designer.Component as WebControl;
            if (control == null)
            {
                return;
            }
            PropertyDescriptorCollection properties = TypeDescriptor.GetProperties(control);
            if (!width.IsEmpty)
            {
                properties["Width"].SetValue(control, width);
            }
            if (!height.IsEmpty)
            {
                properties["Height"].SetValue(control, height);
            }
        }

        /// <summary>Keeps the designer's tag view state of a new control.</summary>
        public static void AddTagViewDesignModeState(Control control, ControlDesigner designer, IHTMLElement element, IWebFormDesignerAccess webFormDesigner)
        {
        }

        /// <summary>What the designer does not do here.</summary>
        public static void ThrowNotImplementedException()
        {
            throw new NotImplementedException();
        }

        /// <summary>The server control whose designer behaviour is attached to the element, or null.</summary>
        public static Control GetControlFromElement(IHTMLElement element)
        {
            IHtmlControlDesignerBehavior behavior;
            if (element == null || !behaviors.TryGetValue(element, out behavior) || behavior.Designer == null)
            {
                return null;
            }
            return behavior.Designer.Component as Control;
        }
    }
}

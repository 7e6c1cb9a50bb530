// The web form designer's behaviour helpers (Elrevia.Studio.AspDesigner, missing from the parts),
// with the members the built files of this part call.
using System.Runtime.CompilerServices;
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
        /// element (the designer behaviour base, BaseDesignerBehavior, which waits with the
        /// behaviours of 011; see README). An element without one has no control.
        /// </summary>
        private static readonly ConditionalWeakTable<IHTMLElement, IHtmlControlDesignerBehavior> behaviors =
            new ConditionalWeakTable<IHTMLElement, IHtmlControlDesignerBehavior>();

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

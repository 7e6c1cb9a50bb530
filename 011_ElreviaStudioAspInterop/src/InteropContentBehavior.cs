/*
 * Adapts the shared interop behavior for content controls. Content handling is delegated to a
 * private ContentBehaviorManager, which is created in the constructor and disposed after the base.
 * The manager reaches back into this behavior through a nested subclass that forwards designer,
 * element, attribute, selection and region-manager access. The IContentBehaviorAccess members
 * route state changes and empty-content handling into the manager, and the title element is found
 * by walking the view-link element's first children.
 */
using System;
using System.ComponentModel.Design;
using System.Diagnostics.CodeAnalysis;
using System.Security.Permissions;
using System.Web.UI;
using System.Web.UI.Design;
using Elrevia.Studio.AspDesigner;
using Elrevia.mshtml;

namespace Elrevia.Studio.AspInterop
{
    internal class InteropContentBehavior : InteropBehavior, IContentBehaviorAccess
    {
        private ContentBehaviorManager _contentBehaviorManager;

        public InteropContentBehavior(IDesignerHost host) : base(host)
        {
            _contentBehaviorManager = new ContentBehaviorManager(this);
        }

        protected override bool IsContentControl()
        {
            return true;
        }

        protected override void FreezeElement()
        {
            base.FreezeElement();
        }

        /// <summary>
        /// Does not call the base; it marks the loaded content info as nested, and does nothing
        /// when no content info is loaded.
        /// </summary>
        protected override void SetErrorState()
        {
            BaseContentControlInfo contentInfo = ContentInfo;
            if (contentInfo != null)
            {
                contentInfo.Nested = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The base is disposed first, then the manager.
            base.Dispose(disposing);
            _contentBehaviorManager.Dispose();
        }

        protected override void RenderDesignTimeHtml()
        {
 	        base.RenderDesignTimeHtml();
            // The manager's rendering runs after the base's rendering.
            _contentBehaviorManager.RenderDesignTimeHtml();
        }

        protected override BehaviorRegionManager CreateRegionManager()
        {
            return new ContentBehaviorRegionManager(this);
        }

        protected override bool ViewLinkIsContainer
        {
            get { return true; }
        }

        /// <summary>
        /// Regions are editable when no content info is loaded or the content is in the
        /// ShowUserContent state; every other state blocks editing.
        /// </summary>
        protected override bool CanEditRegions
        {
            get { return _contentBehaviorManager.ContentInfo == null || _contentBehaviorManager.ContentInfo.State == ContentDesignerState.ShowUserContent; }
        }

        protected override void OnDesignerAttached()
        {
            // The manager handles the attach before the base does.
            _contentBehaviorManager.OnDesignerAttached();
            base.OnDesignerAttached();
        }

        /// <summary>
        /// If the manager cannot initialise the content element, the control shows an error built
        /// from the tag name and the exception message, and its designer is cleared. The element is
        /// then frozen and rendered through the base members directly, so the manager's own
        /// rendering is skipped. Otherwise the base creates the designer as usual.
        /// </summary>
        protected override void CreateOrReplaceDesigner()
        {
            try
            {
                _contentBehaviorManager.InitializeContentElement();
            } catch (Exception ex) {
                ErrorDesignTimeHtml = FormatControlErrorMessage(HTMLElement.tagName, null, ex.Message);
                this.Designer = null;
                base.FreezeElement();
                base.RenderDesignTimeHtml();
                return;
            }

            base.CreateOrReplaceDesigner();
        }

        private BaseContentControlInfo ContentInfo
        {
            get { return _contentBehaviorManager.ContentInfo; }
        }

        // IContentBehaviorAccess methods
        IHTMLElement IContentBehaviorAccess.GetContentDesignerTitleElement()
        {
            IHTMLElement htmlElement = ViewLinkHtmlElement;
            IHTMLDOMNode node = (IHTMLDOMNode)htmlElement;
            // Follows firstChild five levels down from the view-link element to reach the title
            // element; if any level has no child, the result is null.
            for (int i = 0; i < 5; i++)
            {
                if (node != null)
                    node = node.firstChild;
            }
            if (node != null)
                return (IHTMLElement)node;
            return null;
        }

        void IContentBehaviorAccess.ChangeStateTo(ContentDesignerState state)
        {
            _contentBehaviorManager.ChangeStateTo(state);
        }

        BaseContentControlInfo IContentBehaviorAccess.ContentInfo
        {
            get { return ContentInfo; }
        }

        /// <summary>
        /// Private wrapper that lets the nested manager call back in, and this call passes straight
        /// on to the manager's HandleEmptyAction. The explicit interface member goes through the
        /// same wrapper.
        /// </summary>
        private void HandleEmptyAction(ContentDesignerState state, string newContent)
        {
            _contentBehaviorManager.HandleEmptyAction(state, newContent);
        }

        void IContentBehaviorAccess.HandleEmptyAction(ContentDesignerState state, string newContent)
        {
            HandleEmptyAction(state, newContent);
        }

        private bool IsDefaultState()
        {
            return _contentBehaviorManager.IsDefaultState();
        }

        bool IContentBehaviorAccess.IsDefaultState()
        {
            return IsDefaultState();
        }

        /// <summary>
        /// Base content logic bound to the owning behavior. Every override forwards to that
        /// behavior, and the Designer setter writes back to it, so both objects share one designer.
        /// </summary>
        private class ContentBehaviorManager : BaseContentBehaviorManager
        {
            InteropContentBehavior _behavior;
            public ContentBehaviorManager(InteropContentBehavior behavior) : base(behavior)
            {
                _behavior = behavior;
            }

            protected override ControlDesigner Designer
            {
                get
                {
                    // Null when the behavior's designer is not a ControlDesigner.
                    return _behavior.Designer as ControlDesigner;
                }
                set
                {
                    _behavior.Designer = value;
                }
            }

            protected override void DoEmptyAction(ContentDesignerState state)
            {
                string newContent;
                // The default-content state clears the markup with an empty string; any other
                // state uses a non-breaking space as placeholder content, which then goes back to
                // the manager through the behavior.
                if (state == ContentDesignerState.ShowDefaultContent)
                    newContent = String.Empty;
                else
                    newContent = "&nbsp;";
                _behavior.HandleEmptyAction(state, newContent);
            }

            protected override object GetAttribute(string name, bool ignoreCase)
            {
                return _behavior.GetAttribute(name, ignoreCase);
            }

            protected override IHTMLElement HTMLElement
            {
                get { return _behavior.HTMLElement; }
            }

            protected override void RefreshSmartTasksAnchor()
            {
                _behavior.RefreshSmartTasksAnchor();
            }

            protected override BehaviorRegionManager RegionManager
            {
                get { return _behavior.RegionManager; }
            }

            protected override void SelectMe(bool needToScrollIntoView)
            {
                _behavior.SelectMe(needToScrollIntoView);
            }

            protected override IWebFormDesignerAccess WebFormDesigner
            {
                get { return _behavior.WebFormDesigner; }
            }
        }
    }
}

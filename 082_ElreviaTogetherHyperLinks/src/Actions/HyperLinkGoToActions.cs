/*
 * Builds the "go to" menu entries for an element's hyperlinks. HyperLinkGoToActions.Actions
 * enumerates the element's URL items, wraps each in a HyperLinkGoToReferenceDynamicAction, and
 * adds a "more" entry after 20. Each of those resolves its URL to an entity and expands into a
 * single entry or a group of per-diagram entries, using HyperLinkGoToAction to follow the raw URL
 * and HyperLinkGoToReferenceAction to open or highlight the target on a diagram. The priority
 * field is shared: Actions resets it, and each built entry and each nested call through
 * idIncrementor advances it, keeping ids and positions distinct.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Resources;
using Elrevia.Together.OpenAPI3.Diagram;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.InternalAPI.IDEInterop;

namespace Elrevia.Together.HyperLinks.Actions
{
	internal class HyperLinkGoToActions : BaseDiagramAction, IDynamicAction
	{
		internal delegate int IncrementCounterDelegate();
		/// <summary>
		/// Handed to every nested dynamic action so their priorities are drawn from this instance's
		/// counter.
		/// </summary>
		private IncrementCounterDelegate idIncrementor;
		public HyperLinkGoToActions(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer)
			: base(initializer)
		{
			this.idIncrementor = new IncrementCounterDelegate(IncrementId);
		}

		/// <summary>
		/// Navigation happens in the child actions' PostApply, not here.
		/// </summary>
		public override bool Apply(IActionContext context)
		{
			return false;
		}

		#region IDynamicAction Members

		/// <summary>
		/// Serves both as menu priority and as the numeric suffix of generated action names.
		/// </summary>
		int priority = 10;
		private int maxActionsForAll = 20;

		public IAction[] Actions(IActionContext context)
		{
			ArrayList actions = new ArrayList();
			// Reset on each menu build, so generated names restart at "$hyperlinks0".
			priority = 0;
			int count = 0;
			Element element = base.GetRealSubject(context);
			if (element != null)
			{
				IUrlItemEnumeration iue = HyperlinkManagerAccess.HyperlinkManager.GetHyperlinks(element);
				while (iue.hasMoreElements())
				{
					IUrlItem item = iue.next();
					IAction action = GetActionFor(item);
					if (action != null)
					{
						count++;
						// With 22 links, links 1 to 20 are added, the 21st adds the "more" entry
						// and ends the loop, and the 22nd is never read: 21 entries in all.
						if (count <= this.maxActionsForAll)
						{
							actions.Add(action);
						}
						else
						{
							actions.Add(GetMoreAction());
							break;
						}
					}
				}
			}
			IAction[] dyn = new IAction[actions.Count];
			actions.CopyTo(0, dyn, 0, actions.Count);
			return dyn;
		}

		private IAction GetActionFor(IUrlItem url)
		{
			// Placed in the URL item's own action group at the current priority.
			Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor uiDesc = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor(url.ActionGroup, priority);
			uiDesc.SetUIResourceText(ActionUIResource.MenuCaption, url.Text, (IResProvider)null);
			uiDesc.SetUIResourceImage(ActionUIResource.MenuImage, url.Image, (IResProvider)null);

			// Post-increment: with priority 3 the name is "$hyperlinks3" and the counter is left
			// at 4.
			string actionName = "$hyperlinks" + priority++;
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer(actionName, uiDesc);
			initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			initializer.UseAreas.Add(ActionUseArea.InMainMenu);

			StringEnumerator supportedMetaclasses = GetSubjectMetaclasses();
			while (supportedMetaclasses.MoveNext())
			{
				initializer.Subjects.Add(supportedMetaclasses.Current);
			}

            return new HyperLinkGoToReferenceDynamicAction(initializer, url, this.idIncrementor);
		}

		private IAction GetMoreAction()
		{
			string actionName = "$hyperlink.more";

			// Post-increment, then the name uses the new value: with priority 20 the descriptor
			// gets 20 and the name is "$hyperlinks21".
			Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor uiDesc = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor(actionName, priority++);
			uiDesc.SetUIResourceText(ActionUIResource.MenuCaption, "dcm_text_hyperlinks_more", this.ResProvider);

			actionName = "$hyperlinks" + priority;
			Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer init = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer(actionName, uiDesc);
			init.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
			init.UseAreas.Add(ActionUseArea.InMainMenu);

			return new HyperLinkGoToMoreAction(init);
		}

        private IResProvider ResProvider
		{
			get
			{
				return ResourcesAccess.ResManager.CallerResourceProvider();
			}
		}
		#endregion

		/// <summary>
		/// Returns the current value and advances it; used by nested actions through idIncrementor.
		/// </summary>
		private int IncrementId()
		{
			return priority++;
		}

		/// <summary>
		/// Entry for a URL that does not resolve to an entity; PostApply lets the URL item navigate
		/// itself.
		/// </summary>
		internal class HyperLinkGoToAction : Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction
		{
			private IUrlItem url;
			public HyperLinkGoToAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer, IUrlItem url)
				: base(initializer)
			{
				this.url = url;
			}

			public override bool CanApply(IActionContext context)
			{
				bool implies = false;
				implies = LicenseManagerAccess.LicenseManager.IsFeatureAllowed("license.hyperlink");

				if (implies)
				{
					implies = base.CanApply(context);
				}

				return implies;
			}

			public override bool Apply(IActionContext objContext)
			{
				return false;
			}

			public override void PostApply(IActionContext context)
			{
				url.GoTo(context);
			}
		}

		/// <summary>
		/// One per hyperlink; at menu time it expands into entries for the link target and the
		/// diagrams that show it.
		/// </summary>
		internal class HyperLinkGoToReferenceDynamicAction : ShowOnDiagramDynamicAction
		{
			private IUrlItem url;
            private Entity entity;
            private IncrementCounterDelegate counter;
            public HyperLinkGoToReferenceDynamicAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer, IUrlItem url, IncrementCounterDelegate counterDelegate)
				: base(initializer, true)
			{
                this.counter = counterDelegate;
				this.url = url;
                // Resolved once here; Actions resolves the URL again on every call.
                this.entity = HyperlinkManagerAccess.HyperlinkManager.GetElement(this.url.Url) as Entity;
			}

            public override IAction[] Actions(IActionContext context)
            {
                ArrayList actions = new ArrayList();
                
                // Re-resolved each time the menu is built; null or a non-Entity leaves the diagram
                // set empty.
                Entity VALUE = HyperlinkManagerAccess.HyperlinkManager.GetElement(this.url.Url) as Entity;
                Hashset referencedDiagram = new Hashset();
                if (VALUE != null) referencedDiagram.AddRange(this.findExistingRCThatContainsEntityReference(VALUE));
                ArrayList links = new ArrayList();
                // A link that targets a diagram itself puts that diagram first and removes it from
                // the set so it is listed once.
                if (VALUE is ReferenceCollection)
                {
                    links.Add(VALUE);
                    referencedDiagram.Remove(VALUE);
                }
                links.AddRange(referencedDiagram);
                ArrayList actionList = new ArrayList();
                // Zero diagrams gives a plain URL entry (null entity selects HyperLinkGoToAction);
                // one gives a direct entry; two or more give a submenu captioned with the URL text
                // holding one entry per diagram.
                if (links.Count == 0)
                    actionList.Add(this.CreateNavigateUrlItemAction(this.url, null, null, 180 + this.counter()));
                else if (links.Count == 1)
                    actionList.Add(CreateNavigateUrlItemAction(this.url, VALUE, (ReferenceCollection)links[0], 180 + this.counter()));
                else
                {
                    // Group id is keyed by the URL, so each link gets its own submenu under
                    // "$hyperlink".
                    Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup group = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionGroup("dynamic_references:" + this.url.Url, 180 + this.counter(), true, this.url.Text, "$hyperlink");
                    ReferenceCollection rc;
                    string link;
                    foreach (Object o in links)
                    {
                        rc = (ReferenceCollection)o;
                        link = this.getDynamicActionCaption(rc);
                        actionList.Add(this.CreateAction(VALUE, rc, link, group, this.counter()));
                    }
                }
                // At most 25 entries are returned: with 30 diagrams only the first 25 are kept.
                int endIndex = 25 > actionList.Count ? actionList.Count : 25;
                Elrevia.Together.OpenAPI3.Actions.IAction[] array = new Elrevia.Together.OpenAPI3.Actions.IAction[endIndex];
                actionList.CopyTo(0, array, 0, endIndex);
                return array;
            }

            /// <summary>
            /// The entity argument picks the action type: null follows the URL, otherwise the
            /// target is shown on the given diagram.
            /// </summary>
            private IAction CreateNavigateUrlItemAction(IUrlItem url, Entity entity, ReferenceCollection diagram, int priority)
            {
                Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor uiDesc = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor(url.ActionGroup, priority);
                uiDesc.SetUIResourceText(ActionUIResource.MenuCaption, url.Text, (IResProvider)null);
                uiDesc.SetUIResourceImage(ActionUIResource.MenuImage, url.Image, (IResProvider)null);
                string actionName = "$hyperlinks" + priority;
                Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer = new Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer(actionName, uiDesc);
                initializer.UseAreas.Add(ActionUseArea.InDiagramContextMenu);
                initializer.UseAreas.Add(ActionUseArea.InMainMenu);
                StringEnumerator supportedMetaclasses = GetSubjectMetaclasses();
                while (supportedMetaclasses.MoveNext())
                {
                    initializer.Subjects.Add(supportedMetaclasses.Current);
                }
                if (entity == null) return new HyperLinkGoToAction(initializer, url);
                else return new HyperLinkGoToReferenceAction(initializer, entity, diagram);
            }

			public override bool CanApply(IActionContext context)
			{
				bool implies = false;
				implies = LicenseManagerAccess.LicenseManager.IsFeatureAllowed("license.hyperlink");

				if (implies)
				{
					implies = base.CanApply(context);
				}

				return implies;
			}
            #region ShowOnDiagramDynamicAction Members

            public override void PostApply(IActionContext context)
			{
			}

            #endregion

            #region HyperLink Common functions

            /// <summary>
            /// Caption is the diagram's parent name plus "." plus the diagram name; a Project
            /// parent contributes "$name", any other "$qualified_name", e.g. project "P" with
            /// diagram "Main" gives "P.Main".
            /// </summary>
            protected String getDynamicActionCaption(Reference reference)
            {
                String actionCaption;
                Entity parentEntity = reference.getReferenceCollection().getParent();
                if (parentEntity.getMetaInfo().TheMetaType == "mt:Project")
                    actionCaption = parentEntity.getPropertyValue("$name") + ".";
                else
                    actionCaption = parentEntity.getPropertyValue("$qualified_name") + ".";

                return actionCaption + reference.getReferenceCollection().getPropertyValue("$name");
            }

            /// <summary>
            /// Builds one submenu entry; the image comes from this link's URL item and the id from
            /// the base prefix plus priority.
            /// </summary>
            protected IAction CreateAction(Entity entity, ReferenceCollection diagram, String caption, IActionGroup group, int priority)
            {
                Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor uiDesc = new Elrevia.Together.OpenAPI3.Actions.Utils.ActionUIDescriptor(group, priority);
                uiDesc.SetUIResourceText(ActionUIResource.MenuCaption, caption, (IResProvider)null);
                uiDesc.SetUIResourceImage(ActionUIResource.MenuImage, url.Image, (IResProvider)null);
                
                ActionInitializer actionInitializer = new ActionInitializer(getDynamicActionsIdPrefix() + priority, ActionKind.Universal, uiDesc);

                IList useAreas = getDynamicActionsUseAreas();
                foreach (ActionUseArea useArea in useAreas)
                {
                    actionInitializer.UseAreas.Add(useArea);
                }

                StringEnumerator supportedMetaclasses = GetSubjectMetaclasses();
                while (supportedMetaclasses.MoveNext())
                {
                    actionInitializer.Subjects.Add(supportedMetaclasses.Current);
                }

                return new HyperLinkGoToReferenceAction(actionInitializer, entity, diagram);
            }

            #endregion

        }

		internal class HyperLinkGoToReferenceAction : Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction
		{
            private ReferenceCollection diagram;
            private Entity entity;

            public HyperLinkGoToReferenceAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer, Entity entity, ReferenceCollection diagram)
                : base(initializer)
            {
                this.diagram = diagram;
                this.entity = entity;
            }

            public override bool CanApply(IActionContext context)
            {
                bool implies = false;
                implies = LicenseManagerAccess.LicenseManager.IsFeatureAllowed("license.hyperlink");
                if (implies)
                {
                    implies = base.CanApply(context);
                }

                return implies;
            }

            public override bool Apply(IActionContext objContext)
            {
                return false;
            }

            /// <summary>
            /// Clears the selection on the current diagram, then opens the target diagram or
            /// highlights the target's reference on it.
            /// </summary>
            public override void PostApply(IActionContext context)
            {
                ReferenceCollection currentDiagram = context.Diagram;
                IDiagram referencedDiagram;
                if (currentDiagram != null)
                {
                    referencedDiagram = DiagramManagerAccess.Manager.getDiagram(currentDiagram);
                    if (referencedDiagram != null) referencedDiagram.clearSelection();
                }

                // Ensures the collection is initialized before FindReferenceForOrigin searches it.
                if (!this.diagram.IsInitialized) this.diagram.references();
                // Reference equality holds when the link points at the diagram itself, as in the
                // single-link case where the resolved diagram is passed as both entity and
                // diagram.
                if (this.diagram == this.entity)
                    DiagramManagerAccess.Manager.openDiagram(this.diagram);
                else
                {
                    Reference reference = this.diagram.FindReferenceForOrigin(this.entity);
                    // If the entity has no reference on that diagram, nothing is shown.
                    if (reference != null) DiagramManagerAccess.Manager.showElementOnDiagram(reference);
                }
            }

		}

        /// <summary>
        /// Target of the "more" entry: lists all links in HyperLinksMoreDlg and navigates to the
        /// one chosen.
        /// </summary>
        internal class HyperLinkGoToMoreAction : BaseDiagramAction
		{
			public HyperLinkGoToMoreAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer)
				: base(initializer)
			{
			}

			public override bool CanApply(IActionContext context)
			{
				bool implies = false;

				implies = LicenseManagerAccess.LicenseManager.IsFeatureAllowed("license.hyperlink");

				if (implies)
				{
					implies = base.CanApply(context);
				}

				return implies;
			}

			public override bool Apply(IActionContext context)
			{
				bool flag = false;
				Element subject = context.Subject;

				if (subject != null)
				{
					Entity entity = null;
					// A diagram reference is mapped to its underlying entity; any other subject is
					// cast and may give null.
					if (subject is Reference)
					{
						entity = ((Reference)subject).getEntity();
					}
					else
					{
						entity = subject as Entity;
					}
					HyperLinksMoreDlg dlg = new HyperLinksMoreDlg(entity);

					if (dlg.ShowDialog(IdeService.Instance.MainIDEWindow) == System.Windows.Forms.DialogResult.OK)
					{
						IUrlItem sel = dlg.GetSelectedUrl();
						if (sel != null)
						{
							sel.GoTo(context);
						}
						// True on OK even when no URL was selected.
						flag = true;
					}
					dlg.Dispose();
				}

				return flag;
			}
		}
	}
}

/*
 * Edits the hyperlinks of the selected element through a dialog. Apply shows HyperLinksDlg for the
 * real subject and, on OK, passes the dialog's removed and added URL lists to a model batch run by
 * the transaction helper; the batch callback unpacks those parameters in the same order.
 * IsApplicable limits the action to elements under a Project that has no "$libraryImport" value
 * and that are not auto dependency links, while CanApply also requires the "license.hyperlink"
 * feature and a subject.
 */
using System;

using Elrevia.Together.Diagram.Basics.Actions;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Actions;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;

using Elrevia.Together.InternalAPI.License;
using Elrevia.Together.InternalAPI.Util;
using Elrevia.Together.InternalAPI.IDEInterop;
using Elrevia.Together.OpenAPI3.Model.Utils.Batch;
using Elrevia.Together.ModelPerformers.Basics;

namespace Elrevia.Together.HyperLinks.Actions
{
	internal class HyperLinkEditAction : BaseDiagramAction
	{
		public HyperLinkEditAction(Elrevia.Together.OpenAPI3.Actions.Utils.AbstractAction.ActionInitializer initializer)
			: base(initializer)
		{
		}

		public override bool CanApply(IActionContext context)
		{
			bool flag = false;
			if (LicenseManagerAccess.LicenseManager.IsFeatureAllowed("license.hyperlink"))
			{
				Element subject = context.Subject;
				if (subject != null)
					flag = true;
			}
			return flag;
		}

		public override bool Apply(IActionContext context)
		{
			bool flag = false;

			Entity entity = this.GetRealSubject(context);
			if (entity != null)
			{
				HyperLinksDlg hlDlg = new HyperLinksDlg(entity);
				// Changes are applied only on OK; on any other result the dialog is just disposed
				// and false is returned.
				if (hlDlg.ShowDialog(IdeService.Instance.MainIDEWindow) == System.Windows.Forms.DialogResult.OK)
				{
					ModelTransactionHelper helper = ModelAccess.getInstance().getTransactionHelper();
					ModelBatch batch = new ModelBatch(this.DoPerformHyperLinks);
					helper.ExecuteBatchProcess(batch, entity, hlDlg.RemovedUrls, hlDlg.AddedUrls);
					flag = true;
				}
				hlDlg.Dispose();
			}
			return flag;
		}

		private object DoPerformHyperLinks(params Object[] parameters)
		{
			// Index order must match the ExecuteBatchProcess call: element, removed URLs, added
			// URLs.
			return DoPerformHyperLinks(parameters[0] as Element, parameters[1] as StringEnumeration, parameters[2] as StringEnumeration);
		}

		private bool DoPerformHyperLinks(Element element, StringEnumeration removed, StringEnumeration added)
		{
			bool hasBeenModified = false;

			// Removals run before additions, so a URL present in both lists ends up linked.
			while (removed.hasMoreElements())
			{
				string url = removed.next();
				HyperlinkManagerAccess.HyperlinkManager.RemoveHyperlink(element, url);
				hasBeenModified = true;
			}

			while (added.hasMoreElements())
			{
				string url = added.next();
				HyperlinkManagerAccess.HyperlinkManager.AddHyperlink(element, url);
				hasBeenModified = true;
			}
			// True whenever either list had at least one entry, regardless of what the manager
			// calls changed.
			return hasBeenModified;
		}

		public override bool IsApplicable(IActionContext context)
		{
			bool flag = false;
			if (base.StandardIsApplicable(context))
			{
				Entity realSubject = base.GetRealSubject(context);
				if (realSubject != null)
				{
					// Project ancestor whose "$libraryImport" property is read below; no Project
					// ancestor means not applicable.
					Entity parent = ModelSearchHelper.FindParentByMetaclass(realSubject, "Project", true);
					if (parent != null && parent.getPropertyValue("$libraryImport") == null)
					{
						flag = !SciUtils.IsAutoDependencyLink(realSubject);
					}
				}
			}
			return flag;
		}
	}
}

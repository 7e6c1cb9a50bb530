using System;
using Elrevia.Together.HyperLinks;
using Elrevia.Together.OpenAPI3.Notify;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Extension.PostProcess;
using Elrevia.Together.OpenAPI3.Model.Extension.Observer;
using Elrevia.Together.OpenAPI3.Model.Enums;

namespace Elrevia.Together.HyperLinks
{
	/// <summary>
	/// This command listener takes care that hyperlinks are updated with the model.
	/// More specified, the command listener listen for element renamings, which will update hyperlinks
	/// connected to the renamed element and which will update the hyperlinks of the renamed element.
	/// </summary>
	public class Update : CommandListener, ITransactionPostProcessor
	{
		/// <summary>
		/// Executes a command when it is posted.
		/// </summary>
		/// <param name="objCommand"></param>
		/// <returns></returns>
		public int Execute(TgCommand objCommand)
		{
			int ret = 1;
			// element group, delete notification
			if (objCommand.Category == 5 &&
				objCommand.Message == 1)
			{
				// when elements are removed we should remove hyperlinks
				Element element = (Element) objCommand.Parameters;
				HandleRemoved(element);
			}
			// The result is always 1, whether or not anything was handled.
			return ret;
		}

		private void HandleRemoved(Element parent)
		{
			if (parent == null) return;
			
			// References are skipped, as links are kept on model elements themselves, not on their
			// references.
			if (parent is Reference) return;

			// GetHyperlinks clears dangling links first, and RemoveHyperlink then clears both
			// directions for every target that still exists.
			ElementEnumeration enumeration = HyperLinkUtils.GetHyperlinks(parent);
			while (enumeration.hasMoreElements()) {
				Element element = enumeration.next();
				HyperLinkUtils.RemoveHyperlink(parent, element);
			}
		}

		/// <summary>
		/// Returns the command listener ID of this listener.
		/// </summary>
		/// <returns>The command listener ID (fully qualified name) of this listener.</returns>
		public string GetCommandListenerID() {
			return this.GetType().FullName;
		}

		/// <summary>
		/// Returns the command listener kind of this listener.
		/// </summary>
		/// <returns>Command listener kind of this listener.</returns>
		public int GetCommandListenerKind() {
			return 0;
		}

		/// <summary>
		/// Processes all the changes of model elements captured in the ModelDelta object.
		/// </summary>
		/// <param name="delta">The ModelDelta object that encapsulates all the changes that occurred during current transaction.</param>
		public void ProcessModelDelta(ModelDelta delta) {
			// New elements are handled before changed ones within a single transaction.
			FindNewAndChanged(delta);
		}
		private void HandleAdded(Element parent)
		{
			if (parent == null) return;
			
			if (parent is Reference) return;

			// Every link the new element carries is mirrored onto its target, for example when a
			// linked element is pasted or created.
			ElementEnumeration enumeration = HyperLinkUtils.GetHyperlinks(parent);
			while (enumeration.hasMoreElements()) {
				Element element = enumeration.next();
				HyperLinkUtils.AddHyperlink(parent, element);
			}
		}

		private void FindNewAndChanged(ModelDelta delta) {
			IdEnumeration ids = delta.getNewElements();
			while (ids.hasMoreElements()) {
				int id = ids.next();
				Element element = ModelAccess.getInstance().findElement(id);
				if (element == null) {
					// element has been deleted again
					continue;
				}
				// Already skipped here and again inside HandleAdded; either check on its own keeps
				// references out.
				if (element is Reference)
					continue;
				HandleAdded(element);
			}
			IdEnumeration changedIds = delta.getChangedElements();
			while (changedIds.hasMoreElements()) {
				int id = changedIds.next();
				Element element = ModelAccess.getInstance().findElement(id);
				if (element == null) {
					// element has been deleted again
					continue;
				}
				if (element is Reference)
					continue;
				// Changed elements that are marked deleted are passed over, as removal is left to
				// the delete command.
				if (element.isDeleted()) continue;
				HandleRenamed(delta, element);
			}
		}

		private void HandleRenamed(ModelDelta delta, Element element)
		{
			int elId = element.getUniqueName().getID();
			ElementDeltaDetailEnumeration detailEnum = delta.getChangedElementsDetail();
			while (detailEnum.hasMoreElements()) {
				ElementDeltaDetail elementDeltaDetail = detailEnum.next();
				// Only property changes flagged as a rename lead to work, and each one starts a
				// separate pass over the links.
				if (elementDeltaDetail.ElementId != elId) continue;
				if (elementDeltaDetail.DetailType != ElementDeltaDetailType.PROPERTY_CHANGED) continue;
				PropertyChangedDetail propertyChangedDetail = (PropertyChangedDetail)elementDeltaDetail.Detail;
				if (!propertyChangedDetail.IsRenamed) continue;
				HandleRenamed(propertyChangedDetail, element);
			}
		}

		private void HandleRenamed(PropertyChangedDetail pcd, Element element)
		{
			ElementEnumeration enumeration = HyperLinkUtils.GetHyperlinks(element);
			while (enumeration.hasMoreElements()) {
				Element element2 = enumeration.next();
				// AddHyperlink skips sides that already hold the link, so running it again after a
				// rename only restores missing reverse links.
				HyperLinkUtils.AddHyperlink(element, element2);
			}
			String meta = element.getUniqueName().getMetaclass();
			// Interfaces, classes and packages also pass the rename down to their content, whose
			// links may hold URLs built from the new name.
			if ("Interface".Equals(meta) || "Class".Equals(meta) || "Package".Equals(meta)) {
				HandleContent(element);
			}
		}

		private void HandleContent(Element element) {
			if (element is Entity) {
				Entity entity = element as Entity;
				EntityEnumeration enumeration = entity.childEntities();
				while (enumeration.hasMoreElements()) {
					Entity content = enumeration.next();
					// This recursion goes through every nested interface, class and package,
					// however deep.
					HandleRenamed((PropertyChangedDetail)null, content);
				}
			}
		}

	}
}

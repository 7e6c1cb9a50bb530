/*
 * A chooser dialog that shows the children of one diagram element as tree roots and lists the
 * diagram elements currently hidden beneath that element. The constructor stores the diagram and
 * the element before fillTree and fillList read them, then sets the button states and starts with
 * OK disabled. Once the user has moved items, ToHideElements and ToUnhideElements turn the
 * chooser's AddedItems and RemovedItems into lists of model elements.
 */
namespace Elrevia.Together.Diagram.Basics.Actions {
	using System.Collections;
	using System.Resources;
	using System.Text;

	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Model.Utils;
	using Elrevia.Together.OpenAPI3.ModelView;
	using Elrevia.Together.OpenAPI3.Resources;

	using Elrevia.Together.InternalAPI.UI.Choosers;
	using Elrevia.Together.InternalAPI.UI.Trees;
	using Elrevia.Together.InternalAPI.Util;

	using Elrevia.Together.Diagram.Basics.Diagram;

	class ShowHideDialog : AdvancedElementChooser {

		protected class ShowHideListItem : AdvancedElementChooser.ElementListItem {
			public ShowHideListItem(Element element) : base(element) {
			}

			public Entity ModelEntity {
				get { return ModelSearchHelper.GetEntity(ModelElement); }
			}

			public override string Text {
				// Builds a dotted path by prefixing the entity name of each parent reference: an
				// element named C under B under A reads A.B.C.
				get {
					StringBuilder result = new StringBuilder();
					result.Append(ModelEntity.getPropertyValue("$name"));
					if (ModelElement is Reference) {
						for (Reference reference = ((Reference) ModelElement).getParentReference(); reference != null; reference = reference.getParentReference()) {
							result.Insert(0, ModelSearchHelper.GetEntity(reference).getPropertyValue("$name") + ".");
						}
					}
					return result.ToString();
				}
			}
		}

		private ArrayList myToHideElements;
		private ArrayList myToUnhideElements;
		private IDiagramDrawing myDiagram;
		private Reference myElement;

		public ShowHideDialog(IDiagramDrawing diagram, Reference element) : base(new ElementTreeView()) {
			myDiagram = diagram;
			myElement = element;

			ModelTree.ShowDiagramContent = true;
			Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("dialog.title.showhide");
			HelpKeyword = "Help.Topic.ShowHiddenDialog";
			myModelElementsTabPage.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("dialog.text.diagramelements");
			mySelectedTabPage.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("dialog.text.hiddenelements");

			fillTree();
			fillList();
			SetButtonStates();
			myButtonOK.Enabled = false;
		}

		public IList ToHideElements {
			// Filled from AddedItems on the first read and cached, so later changes to the items
			// are not reflected. Each read returns a copy, so callers cannot alter the cache. Null
			// items and items without a model element are skipped.
			get {
				if (myToHideElements == null) {
					myToHideElements = new ArrayList();
					foreach (ElementListItem item in AddedItems) {
						if (item != null && item.ModelElement != null) {
							myToHideElements.Add(item.ModelElement);
						}
					}
				}
				return new ArrayList(myToHideElements);
			}
		}

		public IList ToUnhideElements {
			// Built like ToHideElements, but from RemovedItems.
			get {
				if (myToUnhideElements == null) {
					myToUnhideElements = new ArrayList();
					foreach (ElementListItem item in RemovedItems) {
						if (item != null && item.ModelElement != null) {
							myToUnhideElements.Add(item.ModelElement);
						}
					}
				}
				return new ArrayList(myToUnhideElements);
			}
		}

		/**
		 * Fills tree with package root content.
		 */

		private void fillTree() {
			// Each non-internal direct reference of the element becomes a tree root by its ID, and
			// the tree is rebuilt once after all roots are added.
			ReferenceEnumeration refEnum = myElement.references();
			while (refEnum.hasMoreElements()) {
				Reference reference = refEnum.next();
				if (MetaInfoUtils.GetMetaInfo(reference).IsInternal) {
					continue;
				}
				ModelTree.TreeModel.AddRoot(reference.getUniqueName().getID());
			}
			ModelTree.Rebuild();
		}

		/**
		 * Fills listbox with Diagram elements currently hidden.
		 */

		private void fillList() {
			IDiagramElement[] hiddenElements = myDiagram.DiagramVisibility.hiddenElements();
			// A null result from the diagram leaves the list empty.
			if (hiddenElements == null) {
				return;
			}
			for (int i = 0; i < hiddenElements.Length; i++) {
				Reference reference = hiddenElements[i].ElementReference;
				// Only hidden elements under the current element that are not marked
				// referenced_property are listed.
				if (isChildOfCurrentElement(reference) && !reference.hasProperty("referenced_property")) {
					AddToListBox(reference, true);
				}
			}
		}

		/**
		 * Checks if <code>reference</code> is child of model element associated with current reference.
		 *
		 * @param reference diagram element reference
		 * @return true if <code>reference</code> is child of current reference
		 */

		private bool isChildOfCurrentElement(Reference reference) {
			bool res = false;
			// The walk up the parent chain starts at the reference itself, so the current element
			// also counts as its own child.
			for (Reference tmp = reference; tmp != null; tmp = tmp.getParentReference()) {
				if (tmp.getUniqueName().getID() == myElement.getUniqueName().getID()) {
					res = true;
					break;
				}
			}
			return res;
		}

		protected override IAdvancedListBoxItem CreateListBoxItem(Element element) {
			return new ShowHideListItem(element);
		}
	}
}

/*
 * Dialog, built on AdvancedElementChooser, that edits which model elements a diagram shows as
 * shortcuts. The constructor lists the diagram's current references, rebuilds the tree and
 * disables OK. CanAddToSelected lets an element be added back when it was removed earlier in the
 * same dialog. Any other element is allowed only if the copy helper accepts it as a pasted
 * shortcut. AddedShortcuts and RemovedShortcuts report the result. Each builds its list on first
 * read and caches it, so later reads return that first result.
 */
using Elrevia.Together.InternalAPI.UI.Choosers;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Extension.ModelClipboard;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Resources;
using System;

namespace Elrevia.Together.DiagramExtensions
{
	[Serializable()]
	public class ShortcutsDlg : AdvancedElementChooser
	{
		private ReferenceCollection diagram;
		/// <summary>
		/// Caches for AddedShortcuts and RemovedShortcuts. They stay null until the first read of
		/// the property.
		/// </summary>
		private System.Collections.ArrayList added = null;
		private System.Collections.ArrayList removed = null;
		/// <summary>
		/// Entities removed from the list in this dialog. CanAddToSelected lets them back in
		/// without the paste check.
		/// </summary>
		private Elrevia.Together.InternalAPI.Util.Hashset allRemoved = new Elrevia.Together.InternalAPI.Util.Hashset();
		
		public ShortcutsDlg(ReferenceCollection diagram)
		{
			this.diagram = diagram;
			this.HelpKeyword = "Help.Topic.ShortcutDialog";

			//Get the diagram's Name
			Entity parent = diagram.getParent();
			string diagramName;
			// A package diagram directly under the project gets the default model name in its
			// title instead of its own name.
			if (parent != null && "Project".Equals(parent.getUniqueName().getMetaclass()) &&
				"Package Diagram".Equals(diagram.getUniqueName().getMetaclass()))
			{
				//if the package diagram is in the root, the dialog's
				//title represent the root package name and icon -> Model
				diagramName = Elrevia.Together.OpenAPI3.Model.Elements.DiagramName.DEFAULT_DISPLAYABLE;
			}
			else
			{
				diagramName = diagram.getUniqueName().getName();
			}
			
			this.Text = ResourcesAccess.ResManager.CallerResourceProvider().GetString("ShortcutDlg.Title");
			// The name is appended directly to the resource text, with no separator added here.
			this.Text += diagramName;

			FillTreeView();
			ModelTree.Rebuild();
			this.SetButtonStates();
			// Set after SetButtonStates, so OK always starts disabled whatever that call decided.
			this.myButtonOK.Enabled = false;
		}
		
		private void FillTreeView()
		{
			if (diagram == null)
				return;

			string diagramType = this.diagram.getMetaInfo().TheMetaFamily;
			ReferenceEnumeration refEnum = this.diagram.references();
			while (refEnum.hasMoreElements())
			{
				Reference reference = refEnum.next();

				// In the default diagram, skip non-imported references that the diagram can hold itself
				if (diagramType == "mf:defaultDiagram")
					if (!reference.hasProperty("$imported"))
						if (this.CanAddShortcutToParent(diagram, reference.getMetaInfo().TheRegistrationClass))
							continue;
				if (reference.getMetaInfo().TheMetaclass == "AssociationClassLinkAspect")
					continue;
				this.AddToListBox(reference, true);
			}
		}

		/// <summary>
		/// Checks whether the given element can have a child of given type.
		/// </summary>
		/// <param name="element">the element to be checked.</param>
		/// <param name="mk">the registration class of the child.</param>
		/// <returns>true if the element can have a child of given type, otherwise false.</returns>
		private bool CanAddShortcutToParent(ReferenceCollection element, string mk)
		{
			return element.getMetaInfo().canHaveChildNode(mk);
		}

		/// <summary>
		/// The base check must pass first. Then a previously removed entity is accepted, and any
		/// other entity is accepted only if CanPasteShortcut agrees; a VetoException counts as
		/// false.
		/// </summary>
		protected override bool CanAddToSelected(Element element)
		{
			bool toReturn = false;
			if (base.CanAddToSelected(element))
			{
				Element m_unrelativeElement = ModelSearchHelper.GetEntity(element);
				if (allRemoved.Contains(m_unrelativeElement))
				{
					toReturn = true;
				}
				else
				{
					ICopyHelper copyHelper = ModelAccess.getInstance().getCopyHelper();
					try
					{
						toReturn = copyHelper.CanPasteShortcut(new Element[] { m_unrelativeElement }, diagram, null);
					}
					catch (VetoException)
					{
					}
				}
			}
			return toReturn;
		}

		protected override void RemoveFromListBox(IAdvancedListBoxItem item)
		{
			// Assumes the item is a ShortcutListItem and records its entity so it can be added
			// again.
			base.RemoveFromListBox(item);
			this.allRemoved.Add(
				((ShortcutListItem) item).ModelEntity);
		}

		protected override IAdvancedListBoxItem CreateListBoxItem(Element element)
		{
			return new ShortcutListItem(element);
		}


		/// <summary>
		/// Returns entities resolved from the added elements. Items that are not ElementListItem,
		/// or that have no model element, are skipped.
		/// </summary>
		public EntityEnumeration AddedShortcuts
		{
			get
			{
				if (added == null)
				{
					added = new System.Collections.ArrayList();
					System.Collections.IEnumerator enum2 = this.AddedItems.GetEnumerator();
					while (enum2.MoveNext())
					{
						ElementListItem item = enum2.Current as ElementListItem;
						if (item != null)
						{
							if (item.ModelElement != null)
							{
								Entity entity = ModelSearchHelper.GetEntity(item.ModelElement);
								added.Add(entity);
							}
						}
					}
				}
				return Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreateEntityEnumeration(added);
			}
		}

		/// <summary>
		/// Unlike AddedShortcuts, this returns the model elements themselves and does not resolve
		/// them to entities.
		/// </summary>
		public ReferenceEnumeration RemovedShortcuts
		{
			get
			{
				if (removed == null)
				{
					removed = new System.Collections.ArrayList();
					System.Collections.IEnumerator enum2 = this.RemovedItems.GetEnumerator();
					while (enum2.MoveNext())
					{
						ElementListItem item = enum2.Current as ElementListItem;
						if (item != null)
						{
							if (item.ModelElement != null)
							{
								removed.Add(item.ModelElement);
							}
						}
					}
				}
				return Elrevia.Together.OpenAPI3.Model.Utils.Enums.EnumerationConverter.CreateReferenceEnumeration(removed);
			}
		}
		
		protected class ShortcutListItem : ElementListItem
		{
			public ShortcutListItem(Element element)
				: base(element)
			{
			}

			public Entity ModelEntity
			{
				get
				{
					return ModelSearchHelper.GetEntity(this.ModelElement);
				}
			}
			
			/// <summary>
			/// Items are equal when both resolve to entities with the same unique ID, even if they
			/// wrap different elements. Items with a null entity never compare equal.
			/// </summary>
			public override bool Equals(object obj)
			{
				return (obj is ShortcutListItem && this.ModelEntity != null &&
					((ShortcutListItem) obj).ModelEntity != null &&
					((ShortcutListItem) obj).ModelEntity.getUniqueName().getID() ==
					this.ModelEntity.getUniqueName().getID());
			}

			/// <summary>
			/// Matches Equals: equal items share an ID and so share a hash. A null entity gives 0.
			/// </summary>
			public override int GetHashCode()
			{
				if (this.ModelEntity == null)
					return 0;
				return this.ModelEntity.getUniqueName().getID();
			}

			/// <summary>
			/// Builds a dotted $name path up to, but not including, the first ancestor whose
			/// metaclass is Model. Example: entity Order in package shop under the model gives
			/// "shop.Order". With no such ancestor, the path runs to the root.
			/// </summary>
			public override string Text
			{
				get
				{
					System.Text.StringBuilder sb = new System.Text.StringBuilder();
					sb.Append(this.ModelEntity.getPropertyValue("$name"));
					Entity entity = this.ModelEntity.getParent();
					while (entity != null && !"Model".Equals(entity.getUniqueName().getMetaclass()))
					{
						sb.Insert(0, entity.getPropertyValue("$name") + ".");
						entity = entity.getParent();
					}
					return sb.ToString();
				}
			}
		}
	}
}

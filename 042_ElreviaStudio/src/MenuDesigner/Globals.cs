/*
 * Holds shared helpers for the menu designer. ChangeService wraps IComponentChangeService so a
 * change is announced in its constructor and confirmed by EndChange, either for one named property
 * or for the component as a whole. Globals creates event handlers, looks up the change and
 * selection services, finds rows by reference, and walks ParentItem links to reach the root
 * MenuDesignerSite. It also turns an arrow direction into the neighbouring row. The top-level site
 * acts as a horizontal bar and sub-menus as vertical lists.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace Elrevia.Studio.MenuDesigner {
	/// <summary>
	/// Every construction must be followed by one EndChange, so the host sees a matched
	/// changing/changed pair.
	/// </summary>
	internal class ChangeService {
		private IComponentChangeService service;
		private PropertyDescriptorCollection collection;
		private object component;
		private string propertyName;

		public ChangeService(IMenuDesigner Designer, object Object, string PropertyName) {
			component = Object;
			propertyName = PropertyName;
			// Requires the designer's Menu to be sited; otherwise GetChangeService returns null
			// and the next call fails.
			service = Globals.GetChangeService(Designer);
			collection = TypeDescriptor.GetProperties(component);
			service.OnComponentChanging(component, collection[propertyName]);
		}

		public ChangeService(IMenuDesigner Designer, object Object) {
			component = Object;
			service = Globals.GetChangeService(Designer);
			collection = null;
			service.OnComponentChanging(component, null);
		}

		/// <summary>
		/// Use this overload only after the property constructor, because the other constructor
		/// leaves collection null.
		/// </summary>
		public void EndChange(object OldValue, object NewValue) {
			service.OnComponentChanged(component, collection[propertyName], OldValue, NewValue);
		}
		public void EndChange() {
			service.OnComponentChanged(component, null, null, null);
		}
	}
}

namespace Elrevia.Studio.MenuDesigner {
	internal class Globals {

		/// <summary>
		/// Finds the event's property in the event binding service. If no handler name is set, it
		/// generates a unique method name and assigns it inside a transaction named after the
		/// event. The finally block commits the transaction even if the assignment throws. Then it
		/// opens the code view for the handler.
		/// </summary>
		public static void CreateEventHandler(IDesignerHost Host, Component Object, string EventName) {
			if (Host != null && Object != null && EventName != null) {
				IEventBindingService eps = (IEventBindingService)Host.GetService(typeof(IEventBindingService));
				DesignerTransaction transaction = null;
				EventDescriptorCollection events = TypeDescriptor.GetEvents(Object);
				EventDescriptor ed = events[EventName];
				PropertyDescriptor prop = eps.GetEventProperty(ed);
				try {
					if (Host != null && transaction == null) {
						transaction = Host.CreateTransaction(ed.Name);
					}
					string text = (string) prop.GetValue(Object);
					if (text == null) {
						text = eps.CreateUniqueMethodName(Object,ed);
						prop.SetValue(Object,text);
					}
				}
				finally {
					if (transaction != null) {
						transaction.Commit();
					}
				}
				eps.ShowCode(Object, ed);
			}
		}

		public static IComponentChangeService GetChangeService(IMenuDesigner Designer) {
			if (Designer != null && Designer.Menu != null && Designer.Menu.Site != null) {
				return (IComponentChangeService)Designer.Menu.Site.GetService(typeof(IComponentChangeService));
			}
			return null;
		}

		public enum ItemDirection {
			idUp,
			idDown,
			idLeft,
			idRight,
			idFirst,
			idLast
		};

		public static void SelectNextItem(DesignerItem Item, ItemDirection Direction) {
			if (Item != null) {
				DesignerItem newItem = FindItem(Item, Direction);
				if (newItem != null) {
					newItem.Select();
				}
			}
		}

		/// <summary>
		/// Matches by reference through Compare and returns -1 when the item is absent.
		/// </summary>
		public static int FindItemIndex(DesignerItemList List, DesignerItem Item) {
			int Index = -1;
			for (int i = 0; i < List.Count; i++) {
				DesignerItem item = List.Items(i);
				if (Compare(Item,item)) {
					Index = i;
					break;
				}
			}
			return Index;
		}

		public static DesignerItem FindItem(DesignerItem Item, ItemDirection Direction) {
			DesignerItem newItem = null;
			if (Item != null) {
				switch(Direction) {
					case ItemDirection.idUp:
					{
						int index = FindItemIndex(Item.Designer.Items, Item);
						if (index != -1) {
							DesignerItemList list = Item.Designer.Items;
							// Up from a bar item moves into the last row of its sub-menu; when the
							// sub-menu is missing or empty, the result is null.
							if (Item.Designer is MenuDesignerSite) {
								if (Item.SubMenuDesigner != null && Item.SubMenuDesigner.Items.Count > 0) {
									DesignerItem newDesignerItem = Item.SubMenuDesigner.Items.Items(Item.SubMenuDesigner.Items.Count - 1);
									newItem = newDesignerItem;
								}
							} else {
								// At the top of a sub-menu, the move goes back to the bar item
								// when the parent sits on the bar; deeper sub-menus wrap to their
								// last row.
								if (index == 0) { // We are the first one
									if (Item.Designer.ParentItem != null && Item.Designer.ParentItem.Designer is MenuDesignerSite) {
										newItem = Item.Designer.ParentItem;
									} else {
										newItem = list.Items(list.Count - 1);
									}
								} else {
									newItem = list.Items(index - 1);
								}
							}
						}
					}
						break;
					case ItemDirection.idDown:
					{
						if (Item.Designer is MenuDesignerSite) {
							if (Item.SubMenuDesigner != null) {
								DesignerItemList list = Item.SubMenuDesigner.Items;
								if (list.Count > 0) {
									newItem = list.Items(0);
								}
							}
						} else {
							int index = FindItemIndex(Item.Designer.Items, Item);
							if (index != -1) {
								DesignerItemList list = Item.Designer.Items;
								// At the bottom of a sub-menu, the move goes back to the bar item
								// when the parent sits on the bar; deeper sub-menus wrap to row 0.
								if (index == list.Count - 1) { // Are we last
									if (Item.Designer.ParentItem != null && Item.Designer.ParentItem.Designer is MenuDesignerSite) {
										newItem = Item.Designer.ParentItem;
									} else {
										newItem = list.Items(0);
									}
								} else {
									if (index + 1 < list.Count) {
										newItem = list.Items(index + 1); // Take me to the next one
									}
								}
							}
						}
					}
						break;
					case ItemDirection.idLeft:
					{
						if (Item.Designer is MenuDesignerSite) {
							int index = FindItemIndex(Item.Designer.Items, Item);
							if (index != -1) {
								DesignerItemList list = Item.Designer.Items;
								// The bar wraps: Left from index 0 gives the last entry, which is
								// the placeholder.
								if (index == 0) {
									newItem = list.Items(list.Count - 1);
								} else {
									newItem = list.Items(index - 1);
								}
							}
						} else {
							if (Item.Designer.ParentItem != null) {
								if (Item.Designer.ParentItem.Designer is MenuDesignerSite) {
									// From a first-level sub-menu, Left moves to the bar item to
									// the left of its parent, wrapping at index 0; deeper levels
									// return to the parent row.
									if (Item.Designer.ParentItem.Index == 0) {
										DesignerItemList list = Item.Designer.ParentItem.Designer.Items;
										newItem = list.Items(list.Count - 1);
									} else {
										DesignerItemList list = Item.Designer.ParentItem.Designer.Items;
										newItem = list.Items(Item.Designer.ParentItem.Index - 1);
									}
								} else {
									newItem = Item.Designer.ParentItem;
								}
							}
						}
					}
						break;
					case ItemDirection.idRight:
					{
						if (Item.Designer is MenuDesignerSite) {
							int index = FindItemIndex(Item.Designer.Items, Item);
							if (index != -1) {
								DesignerItemList list = Item.Designer.Items;
								// The bar wraps: with 3 entries, Right from index 2 gives index 0.
								if (index == list.Count - 1) {
									newItem = list.Items(0);
								} else {
									if (index + 1 < list.Count) {
										newItem = list.Items(index + 1);
									}
								}
							}
						} else {
							if (Item.SubMenuDesigner != null) {
								if (Item.SubMenuDesigner.Items.Count > 0) {
									newItem = Item.SubMenuDesigner.Items.Items(0);
								}
							} else {
								DesignerItem di = Item;
								IMenuDesigner menuDesigner = Item.Designer;
								// Climbs ParentItem links until reaching the row on the bar. This
								// requires the chain to end at a MenuDesignerSite.
								while (!(menuDesigner is MenuDesignerSite)) {
									di = menuDesigner.ParentItem;
									menuDesigner = di.Designer;
								}
								int index = FindItemIndex(menuDesigner.Items, di);
								if (index != -1) {
									// Moves to the next bar item with no wrap, so from the last
									// bar item the result is null.
									if (index + 1 < menuDesigner.Items.Count) {
										newItem = menuDesigner.Items.Items(index + 1);
									}
								}
							}
						}
					}
						break;
					case ItemDirection.idFirst:
					{
						DesignerItemList list = Item.Designer.Items;
						if (list.Count > 0) {
							newItem = list.Items(0);
						}
					}
						break;
					case ItemDirection.idLast:
					{
						DesignerItemList list = Item.Designer.Items;
						if (list.Count > 0) {
							newItem = list.Items(list.Count - 1);
						}
					}
						break;
				}
			}
			return newItem;
		}

		public static bool Compare(object obj1, object obj2) {
			// Operands typed as object, so this is reference equality, not Equals.
			if (obj1 == obj2) {
				return true;
			}
			return false;
		}

		public static void SelectService(IMenuDesigner Designer, object Object) {
			if (Designer != null) {
				IDesignerHost Host = Designer.DesignerHost;
				if (Host != null) {
					ISelectionService selectionService = (ISelectionService)Host.GetService(typeof(ISelectionService));
					// Replaces the whole selection with this single object.
					selectionService.SetSelectedComponents(new object[] { Object });
				}
			}
		}

		public static MenuDesignerSite FindSiteDesigner(IMenuDesigner Designer) {
			MenuDesignerSite MenuSiteDesigner = null;
			if (Designer != null) {
				IMenuDesigner DesignerToFind = null;
				// A designer with no ParentItem is the root. Otherwise the search recurses through
				// the parent row's designer, and null is returned if that root is not a
				// MenuDesignerSite.
				if (Designer.ParentItem == null) {
					DesignerToFind = Designer;
				} else if (Designer.ParentItem.Designer != null) {
					DesignerToFind = FindSiteDesigner(Designer.ParentItem.Designer);
				}
				if (DesignerToFind != null && DesignerToFind is MenuDesignerSite) {
					MenuSiteDesigner = DesignerToFind as MenuDesignerSite;
				}
			}
			return MenuSiteDesigner;
		}

	}
}

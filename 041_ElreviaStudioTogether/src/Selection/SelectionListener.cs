/*
 * Mirrors the model selection into the IDE object inspector whenever a selection notification
 * arrives. Nothing happens when updates are disabled or the SelectedObjects snapshot shows no
 * change. With no selection, any TypeAdapters in the inspector are cleared. Otherwise each
 * inspectable element's properties are wrapped in a TypeAdapter and selected, then a new snapshot
 * is stored. The state is static and shared across instances.
 */
namespace Elrevia.Studio.Together.Selection {
	using System.Collections;
	
	using Elrevia.Together.OpenAPI3.Notify;
	using Elrevia.Together.OpenAPI3.Selection;
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Inspector;
	
	using Elrevia.Together.InternalAPI.Diagnostics;
	
	using Elrevia.Studio.Together.Property;
	using Elrevia.Studio.Together.Property.Adapter;
			
	internal  class SelectionListener : INotificationListener {
	  /// <summary>
	  /// Setting this to false blocks every update, including explicit UpdateSelection calls.
	  /// </summary>
	  private static bool updateEnabled = true;
	  private static SelectedObjects lastObjectsSelected;

		public static bool UpdateEnabled {
			set { 
				updateEnabled = value; 
			}
		}
		
		public SelectionListener() {
			NotificationDispatcher.Instance.SubscribeToCategory(EVENT_CATEGORY.EVTCTG_Selection, this);
		}

		public static void UpdateSelection() {
			OnUpdateSelection();
		}
		
		/// <summary>
		/// A null snapshot, either before the first update or after the selection was cleared,
		/// always triggers an update.
		/// </summary>
		public static bool ShouldUpdate() {
			return updateEnabled && (lastObjectsSelected == null || lastObjectsSelected.IsDiffrent(GetIds()));
		}

		protected static void OnUpdateSelection() {
			
			if (!ShouldUpdate()) {
				return;
			}
						
			
			if (SelectionManagerAccess.Manager.Selection == null || 
				  (SelectionManagerAccess.Manager.Selection.SelectedElementIds) == null) {								
					object[] os = ObjectInspectorHelper.Instance.SelectedObjects;
					
					// The inspector is cleared only when it is showing TypeAdapters, so objects
					// selected there by other code stay in place.
					if (os.Length > 0 && os[0] is TypeAdapter ) {
						ObjectInspectorHelper.Instance.SelectObjects(new object[0]);
					}
				lastObjectsSelected = null;
				return;
			}			
			
			// Update the Together OI
			IIdEnumerator e = SelectionManagerAccess.Manager.Selection.SelectedElementIds.IdEnumerator;
			ArrayList list = new ArrayList();
			
  			// Ids with no inspectable object are skipped, so the inspector can receive fewer
  			// objects than there are selected ids.
  			while (e.MoveNext()) {
				int id = e.CurrentId;	
				
				IInspectableObject io = PropertyManagerAccess.PropertyManager.GetInspectableObject(id);
				if (io == null) {
					continue;
				}
				
				IProperty[] ips = io.GetProperties();
				list.Add(TypeAdapter.GetSampleObject(null, ips));
			}
			ObjectInspectorHelper.Instance.SelectObjects(list.ToArray());
			// The snapshot uses a new enumerator, because the one above has already been consumed.
			lastObjectsSelected = new SelectedObjects(GetIds());			
		}
		
		/// <summary>
		/// Returns a new enumerator on each call, or null when there is no selection.
		/// </summary>
		private static IIdEnumerator GetIds() {
			if (SelectionManagerAccess.Manager.Selection == null || 
				  (SelectionManagerAccess.Manager.Selection.SelectedElementIds) == null) {
					return null;
			}					
			
			return SelectionManagerAccess.Manager.Selection.SelectedElementIds.IdEnumerator;
		}
		
		#region INotificationListener Members

		public void Notify(NotificationEventArgs Args) {
			OnUpdateSelection();
		}

		public string Id {
			get {
				return this.GetType().FullName;
			}
		}

		#endregion
	}
}

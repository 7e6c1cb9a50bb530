/*
 * Takes a snapshot of the current selection. For each element id it stores a map from a
 * category-and-name key to the property's value, leaving out properties in the custom category.
 * IsDiffrent compares a fresh id list against the snapshot. The selection counts as different when
 * the count changes, or when a stored id is gone or any stored value differs from a fresh fetch.
 */
namespace Elrevia.Studio.Together.Selection {
	
	using System;
	using System.Collections;
	
	using Elrevia.Together.OpenAPI3.Model.Enums;
	using Elrevia.Together.OpenAPI3.Inspector;
	
	public class SelectedObjects {

		private IDictionary selectedObjects = new Hashtable();
		
		/// <summary>
		/// The enumerator is consumed here, so a caller needs a fresh one for any later pass.
		/// </summary>
		public SelectedObjects(IIdEnumerator e) {
			while(e.MoveNext()) {
				int id = e.CurrentId;
				
				selectedObjects[id] = Fetch(id);
			}
		}
		
		private IDictionary Fetch(int id) {
			IInspectableObject o = PropertyManagerAccess.PropertyManager.GetInspectableObject(id);
			if (o == null) {
				return new Hashtable();
			}
						
			IProperty[] properties = o.GetProperties();
			IDictionary ret = new Hashtable();
			
			foreach (IProperty p in properties) {
				if (p.Category != null && "$property.category.custom".Equals(p.Category.Id)) {
					continue;
				}
			
				object key = GetKey(p);
				// When two properties share a key, only the first one's value is kept.
				if (!ret.Contains(key)) {
					ret.Add(key, p.Value);
				}
			}
			
			return ret;
		}

		public bool IsDiffrent(IIdEnumerator idEnum) {
			
			// A null enumerator, meaning there is no selection, always counts as different.
			if (idEnum == null) {
				return true;
			}
			
			IList ids = new ArrayList();
			
			while (idEnum.MoveNext()) {
				int id = idEnum.CurrentId;
				ids.Add(id);
			}
				
			if (CountHasChanged(ids)) {
				return true;
			}
			
			if (SelectedIdsHaveChanged(ids)) {
				return true;
			}
						
			return false;
		}
		
		private bool CountHasChanged(IList ids) {
			return ids.Count != selectedObjects.Keys.Count;
		}
		
		private bool SelectedIdsHaveChanged(IList ids) {
			foreach (int id in ids) {
				if (ElementHasChanged(id)) {
					return true;
				}
			}
			
			return false;
		}
		
		private bool ElementHasChanged(int id) {
			// An id not present in the snapshot counts as changed.
			IDictionary existed = (Hashtable)selectedObjects[id];
			if (existed == null ) {
				return true;
			}

			IDictionary current = Fetch(id);
			
			foreach (object key in existed.Keys) {
				if (existed[key] != current[key]) {
					return true;
				}
			}
			
			return false;
		}
		
		private object GetKey(IProperty p) {
			// For example, category id "general" and display name "Name" give the key
			// "general##Name"; a property with no category gives "##Name".
			return ((p.Category == null ? string.Empty : p.Category.Id) + "##" + p.DisplayName);
		}
	}
}

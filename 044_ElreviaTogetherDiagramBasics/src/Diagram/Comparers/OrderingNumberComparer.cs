/*
 * Three comparers order diagram elements: by member order number, by entity name, and by
 * visibility rank then name. Each is a lazily created singleton reached through Instance, so
 * settings made with setComparerForNotOrderedElements or setOptions apply to every caller sharing
 * it. Each treats the same object as equal, sorts null before non-null, and casts other arguments
 * to IDiagramElement.
 */
namespace Elrevia.Together.Diagram.Basics.Diagram.Comparers {
	using System;
	using System.Collections;
	using Elrevia.Together.OpenAPI3.Model.Elements;

	public class OrderingNumberComparer : IComparer {
		public static OrderingNumberComparer Instance {
			get {
				if (myInstance == null) {
					myInstance = new OrderingNumberComparer();
				}
				return myInstance;
			}
		}

		private static OrderingNumberComparer myInstance = null;
		private IComparer myComparerNotOrderedElements = null;

		private OrderingNumberComparer() {
		}

		public int Compare(Object elem1, Object elem2) {
			if (elem1 == elem2) {
				return 0;
			}

			if (elem1 == null) {
				return -1;
			}
			if (elem2 == null) {
				return 1;
			}

			IDiagramElement de1 = (IDiagramElement) elem1;
			IDiagramElement de2 = (IDiagramElement) elem2;

			Reference r1 = de1.ElementReference;
			Reference r2 = de2.ElementReference;

			String t1 = r1.getPropertyValue("$member_order_number");
			String t2 = r2.getPropertyValue("$member_order_number");

			// Equal strings, including both missing, go to the fallback comparer if one is set, or
			// count as equal without one.
			if (t1 == t2) {
				if (myComparerNotOrderedElements != null) {
					return myComparerNotOrderedElements.Compare(elem1, elem2);
				} else {
					return 0;
				}
			}

			// An element without an order number sorts after one that has one.
			if (t1 == null) {
				return 1;
			}
			if (t2 == null) {
				return -1;
			}

			// Both strings are parsed so that order is numeric: "2" sorts before "10". If parsing
			// t1 throws, both stay -1 and compare equal; if only t2 fails, it compares as -1.
			int num1 = -1;
			int num2 = -1;
			try {
				num1 = Int32.Parse(t1);
				num2 = Int32.Parse(t2);
			} catch {
			}

			return num1.CompareTo(num2);
		}

		/// <summary>
		/// Set on the shared instance, this applies to every later comparison through Instance;
		/// null restores treating equal order numbers as equal.
		/// </summary>
		public void setComparerForNotOrderedElements(IComparer comparer) {
			myComparerNotOrderedElements = comparer;
		}
	}

	public class NameComparer : IComparer {
		public static NameComparer Instance {
			get {
				if (myInstance == null) {
					myInstance = new NameComparer();
				}
				return myInstance;
			}
		}

		private static NameComparer myInstance = null;

		private NameComparer() {
		}

		public int Compare(Object elem1, Object elem2) {
			if (elem1 == elem2) {
				return 0;
			}

			if (elem1 == null) {
				return -1;
			}
			if (elem2 == null) {
				return 1;
			}

			IDiagramElement de1 = (IDiagramElement) elem1;
			IDiagramElement de2 = (IDiagramElement) elem2;

			Entity e1 = de1.ElementEntity;
			Entity e2 = de2.ElementEntity;

			String name1 = e1.getPropertyValue("$name");
			String name2 = e2.getPropertyValue("$name");

			return compare(name1, name2);
		}

		private int compare(String name1, String name2) {
			// A missing name sorts before any present name; present names are compared with
			// String.CompareTo.
			if (name1 == null && name2 == null) {
				return 0;
			}
			if (name1 == null) {
				return -1;
			}
			if (name2 == null) {
				return 1;
			}
			return name1.CompareTo(name2);
		}
	}

	public class NameVisibilityComparer : IComparer {
		public static NameVisibilityComparer Instance {
			get {
				if (myInstance == null) {
					myInstance = new NameVisibilityComparer();
				}
				return myInstance;
			}
		}

		private static NameVisibilityComparer myInstance = null;
		private bool alphabetical;
		private bool visibility;

		private NameVisibilityComparer() {
		}

		/// <summary>
		/// Both flags start false, and with both false every pair of distinct non-null elements
		/// compares equal.
		/// </summary>
		public void setOptions(bool alpha, bool vis) {
			alphabetical = alpha;
			visibility = vis;
		}

		public int Compare(Object elem1, Object elem2) {
			if (elem1 == elem2) {
				return 0;
			}

			if (elem1 == null) {
				return -1;
			}
			if (elem2 == null) {
				return 1;
			}

			IDiagramElement de1 = (IDiagramElement) elem1;
			IDiagramElement de2 = (IDiagramElement) elem2;

			Entity e1 = de1.ElementEntity;
			Entity e2 = de2.ElementEntity;

			int res = 0;
			// Visibility rank decides first, and names break ties only when alphabetical is set;
			// for example public against private is 1 against 5, so public sorts first.
			if (visibility) {
				int vis1 = getVisValue(e1.getPropertyValue("@visibility"));
				int vis2 = getVisValue(e2.getPropertyValue("@visibility"));
				res = vis1.CompareTo(vis2);
				if (res == 0 && alphabetical) {
					String name1 = e1.getPropertyValue("$name");
					String name2 = e2.getPropertyValue("$name");
					res = compare(name1, name2);
				}
			} else if (alphabetical) {
				String name1 = e1.getPropertyValue("$name");
				String name2 = e2.getPropertyValue("$name");
				res = compare(name1, name2);
			}

			return res;
		}

		private int compare(String name1, String name2) {
			if (name1 == null && name2 == null) {
				return 0;
			}
			if (name1 == null) {
				return -1;
			}
			if (name2 == null) {
				return 1;
			}
			return name1.CompareTo(name2);
		}

		private int getVisValue(String vis) {
			// Ranks run from public 1 to private 5; a missing or unknown visibility gives 0 and so
			// sorts before public.
			switch (vis) {
				case "public" :
					return 1;
				case "protected" :
					return 2;
				case "protected internal" :
					return 3;
				case "internal" :
					return 4;
				case "private" :
					return 5;
				default :
					return 0;
			}
		}
	}
}

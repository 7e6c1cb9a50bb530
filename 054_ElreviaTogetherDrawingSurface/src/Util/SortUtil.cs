/*
 * Sorts ArrayLists and object arrays so that elements the comparer calls equal keep their input
 * order. StableSort uses insertion sort below 20 elements and top-down merge sort otherwise. Both
 * are stable, because insertion shifts an element only past strictly greater ones and the merge
 * takes from the left run on ties.
 */
namespace Elrevia.Together.DrawingSurface.Util {
	using System;
	using System.Collections;

	/// <summary>
	/// This class is a replacement for the java.util.Array stable sort algorithm.
	/// As C# lacks stable sorting.
	/// </summary>
	public class SortUtil {
		public static void StableSort( ArrayList a, IComparer comparer ) {
			if (a.Count < 20)
				InsertSort( a, comparer );
			else
				MergeSort( a, comparer );
		}

		public static void InsertSort( object[] a, IComparer comparer ) {
			int i, j;
			for (i = 0; i < a.Length; i++) {
				object hypo = a[i];
				// Stops at the first element not greater than hypo, so equal elements stay ahead
				// of it.
				for (j = i-1; j >= 0 && comparer.Compare( a[j], hypo ) > 0; j--) {
					a[j+1] = a[j];
				}
				a[j+1] = hypo;
			}
		}

		public static void InsertSort( ArrayList a, IComparer comparer ) {
			int i, j;
			for (i = 0; i < a.Count; i++) {
				object hypo = a[i];
				for (j = i-1; j >= 0 && comparer.Compare( a[j], hypo ) > 0; j--) {
					a[j+1] = a[j];
				}
				a[j+1] = hypo;
			}
		}

		public static void MergeSort( ArrayList a, IComparer cmp ) {
			// An empty list gives ub −1, so the range check ends the recursion at once.
			MergeSort( a, 0, a.Count-1, cmp );
		}
		public static void MergeSort( object[] a, IComparer cmp ) {
			MergeSort( a, 0, a.Length-1, cmp );
		}

		public static void MergeSort( ArrayList a, int lb, int ub, IComparer cmp ) {
			if (lb<ub) {
				int m = (lb+ub)/2;
				MergeSort( a, lb, m, cmp );
				MergeSort( a, m+1, ub, cmp );
				doMergeArray( a, lb, m, ub, cmp );
			}
		}

		/// <summary>
		/// Merges the sorted runs b[i..m] and b[m+1..j] into a temporary array, then copies it
		/// back. Example: runs [1,3] and [2,3] merge as 1, 2, then the left 3, then the right 3.
		/// </summary>
		private static void doMergeArray( ArrayList b, int i, int m, int j, IComparer cmp ) {
			int k=i, z=m+1, p=0;
			object[] t = new object[j-i+1];
			while (k<=m && z<=j) {
				if (cmp.Compare( b[k], b[z] ) <= 0) t[p++] = b[k++];
				else t[p++] = b[z++];
			}
			while (z<=j) t[p++] = b[z++];
			while (k<=m) t[p++] = b[k++];
			for (p=0; p<j-i+1; p++) b[i+p] = t[p];
		}

		public static void MergeSort( object[] a, int lb, int ub, IComparer cmp ) {
			if (lb<ub) {
				int m = (lb+ub)/2;
				MergeSort( a, lb, m, cmp );
				MergeSort( a, m+1, ub, cmp );
				doMergeArray( a, lb, m, ub, cmp );
			}
		}

		private static void doMergeArray( object[] b, int i, int m, int j, IComparer cmp ) {
			int k=i, z=m+1, p=0;
			object[] t = new object[j-i+1];
			while (k<=m && z<=j) {
				if (cmp.Compare( b[k], b[z] ) <= 0) t[p++] = b[k++];
				else t[p++] = b[z++];
			}
			while (z<=j) t[p++] = b[z++];
			while (k<=m) t[p++] = b[k++];
			for (p=0; p<j-i+1; p++) b[i+p] = t[p];
		}
	}

}

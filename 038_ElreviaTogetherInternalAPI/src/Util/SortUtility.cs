using System;
using System.Collections;

namespace Elrevia.Together.InternalAPI.Util
{
	/// <summary>
	/// Stable sort algorithms for arrays and array lists.
	/// </summary>
	public class SortUtility
	{
        /// <summary>
        /// This method sorts an ArrayList using the Merge sort for high numbers and
        /// the insert sort algorithm for low numbers
        /// </summary>
        /// <param name="a">The array to be sorted</param>
        /// <param name="comparer">The the comparer</param>
        public static void StableSort(ArrayList a, IComparer comparer) 
		{       
			// Under 20 items insertion sort is used; both algorithms keep equal items in their
			// original order.
			if (a.Count < 20) 
			{
				InsertSort(a, comparer);
			} 
			else 
			{
				MergeSort(a, comparer);
			}
		}

        /// <summary>
        /// This methods sorts an array of objects
        /// </summary>
        /// <param name="a"> The array of objects</param>
        /// <param name="comparer">The comparer</param>
        public static void InsertSort(object[] a, IComparer comparer)
		{
			for (int i = 0; i < a.Length; i++) 
			{
				object val = a[i];
				int j = i - 1;
				// The strict greater-than check stops at equal items, which keeps the sort stable.
				while (j >= 0 && comparer.Compare(a[j], val) > 0) 
				{
					a[j + 1] = a[j];
					j--;
				}
				a[j + 1] = val;
			}
		}

        /// <summary>
        /// This methods sorts an ArrayList by using inserts sort
        /// </summary>
        /// <param name="a">The list to be sorted</param>
        /// <param name="comparer">The comparer</param>
        public static void InsertSort(ArrayList a, IComparer comparer)
		{
			for (int i = 0; i < a.Count; i++) 
			{
				object val = a[i];
				int j = i - 1;
				while (j >= 0 && comparer.Compare(a[j], val) > 0) 
				{
					a[j + 1] = a[j];
					j--;
				}
				a[j + 1] = val;
			}
		}

        /// <summary>
        /// This methods sorts an ArrayList by using merge sort
        /// </summary>
        /// <param name="a">The array to be sorted</param>
        /// <param name="cmp">The comparer</param>
        public static void MergeSort(ArrayList a, IComparer cmp) 
		{
			// An empty list gives ub = -1, so nothing is done.
			MergeSort(a, 0, a.Count - 1, cmp);
		}

        /// <summary>
        /// This method sorts an array using the merge sort algorithm
        /// </summary>
        /// <param name="a">The array to be sorted</param>
        /// <param name="cmp">The comparer</param>
        public static void MergeSort(object[] a, IComparer cmp) 
		{
			MergeSort(a, 0, a.Length - 1, cmp);			
		}

        /// <summary>
        /// This method merges two sorted subsets in an array by using merge sort algorithm
        /// </summary>
        /// <param name="a">The array to be sorted</param>
        /// <param name="lb">The start index in the array</param>
        /// <param name="ub">The end index in the array</param>
        /// <param name="cmp">The comparer</param>
        public static void MergeSort(ArrayList a, int lb, int ub, IComparer cmp) 
		{
			if (lb < ub) {
				// For lb = 0 and ub = 4, m = 2, splitting into [0..2] and [3..4].
				int m = (lb + ub) / 2;			
				MergeSort(a, lb, m, cmp);			
				MergeSort(a, m + 1, ub, cmp);
				Merge(a, lb, m, ub, cmp);
			}
		}
		
		/* Input: two ordered subsequences seq[bounds[0].bounds[1]] and seq[bounds[1]+1, bounds[2]].
         * Effect: the input subsequences are reordered so that the combined
         * sequence seq[bounds[0],bounds[2]] is in order. */
		private static void Merge(ArrayList seq, int p, int q, int r, IComparer cmp) 
		{            
			// m1 points to the beginning of the first sub sequence and m2 points 
			// to the beginning of the second sub sequence
			int m1 = p;
			int m2 = q + 1;
			int count = 0;
			object[] slots = new object[r - p + 1];
			// compare all elements of both sub sequences until a sub sequence is empty
			while (m1 <= q && m2 <= r) 
			{
				// if the element of the first sub sequence is smaller insert this element otherwise insert the element of the second sub sequence 
				if (cmp.Compare(seq[m1], seq[m2]) <= 0) 
				{
					slots[count++] = seq[m1++];
				} 
				else 
				{
					slots[count++] = seq[m2++];
				}
			}
			// insert the rest of the elements of the second sub sequence
			while (m2 <= r) 
			{
				slots[count++] = seq[m2++];
			}
			// insert the rest of the elements of the first sub sequence
			while (m1 <= q) 
			{
				slots[count++] = seq[m1++];
			}
			// copy temporarly sort sequence back to sequence
			count = 0;
			// A buffer of r - p + 1 slots is copied back over the same range.
			for (; count < r - p + 1; count++) 
			{
				seq[p + count] = slots[count];
			}
		}

        /// <summary>
        /// This method merges two sorted subsets in an array by using merge sort algorithm
        /// </summary>
        /// <param name="a">The array to be sorted</param>
        /// <param name="lb">The start index in the array</param>
        /// <param name="ub">The end index in the array</param>
        /// <param name="cmp">The comparer</param>                        
        public static void MergeSort(object[] a, int lb, int ub, IComparer cmp) 
		{
			if (lb < ub) {
				int m = (lb + ub) / 2;			
				MergeSort(a, lb, m, cmp);			
				MergeSort(a, m + 1, ub, cmp);
				Merge(a, lb, m, ub, cmp);
			}
		}

        /// <summary>
        /// Input: two ordered subsequences seq[bounds[0].bounds[1]] and seq[bounds[1]+1, bounds[2]].
        /// Effect: the input subsequences are reordered so that the combined
        /// sequence seq[bounds[0],bounds[2]] is in order.        
        /// </summary>
        /// <param name="seq">Reference to the objects that are being sorted.</param>
        /// <param name="p">beginning of sequence (INCLUSIVE).</param>
        /// <param name="q">end of first subsequence (INCLUSIVE).</param>
        /// <param name="r">end of second subsequence (INCLUSIVE).</param>
        /// <param name="cmp">the comparator to use.</param>
        private static void Merge(object[] seq, int p, int q, int r, IComparer cmp) 
		{
			// m1 points to the beginning of the first sub sequence and m2 points 
			// to the beginning of the second sub sequence
			int m1 = p;
			int m2 = q + 1;
			int count = 0;
			object[] slots = new object[r - p + 1];
			// compare all elements of both sub sequences until a sub sequence is empty
			while (m1 <= q && m2 <= r) 
			{
				// if the element of the first sub sequence is smaller insert this element otherwise insert the element of the second sub sequence 
				if (cmp.Compare(seq[m1], seq[m2]) <= 0) 
				{
					slots[count++] = seq[m1++];
				} 
				else 
				{
					slots[count++] = seq[m2++];
				}
			}
			// insert the rest of the elements of the second sub sequence
			while (m2 <= r) 
			{
				slots[count++] = seq[m2++];
			}
			// insert the rest of the elements of the first sub sequence
			while (m1 <= q) 
			{
				slots[count++] = seq[m1++];
			}
			// copy temporarly sort sequence back to sequence
			count = 0;
			for (; count < r - p + 1; count++) 
			{
				seq[p + count] = slots[count];
			}

		}


	}
}

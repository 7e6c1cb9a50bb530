using System;

namespace com.tormera.modules.nlayout.geometry
{
	/// <remarks>
	/// This class interface presents a sorting utility tool used throughout all layout framework.
	/// </remarks>
	[com.ms.vjsharp.cor.JavaInterface]
	public interface Sorter
	{
		/// <summary>
		/// Direction of sorting.
		/// Decreasing order.
		/// </summary>
		public const bool DECREASING_DIRECTION = true;

		/// <summary>
		/// Direction of sorting.
		/// Increasing order.
		/// </summary>
		public const bool INCREASING_DIRECTION = false;

		/// <summary>
		/// Sorts elements in given array.
		/// </summary>
		void  sort(int[] array);

		/// <summary>
		/// Sorts elements in given containers.
		/// </summary>
		java.util.List sort(java.util.List objectsToSort, int[] keys, bool direction);

		/// <summary>
		/// Sorts objects in given array.
		/// </summary>
		int[] sort(System.Object[] objectsToSort, int[] keys);

		/// <summary>
		/// Performs a linear search through given array for value.
		/// </summary>
		/// <param name="value">Searching object.
		/// </param>
		/// <param name="toBeSearchThrough">Array of searched elements
		/// </param>
		int linearSearch(sbyte[] toBeSearchThrough, sbyte value);

		/// <summary>
		/// Fills fully the specified array.
		/// </summary>
		void  fill(int[] array, int value);
	}
}

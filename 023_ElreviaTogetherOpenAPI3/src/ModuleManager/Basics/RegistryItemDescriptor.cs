using System;

using Elrevia.Together.OpenAPI3.ModuleManager.ExtensionProvider;

namespace Elrevia.Together.OpenAPI3.ModuleManager.Basics
{
	/// <summary>
	/// Utility implementation of IRegistryItemDescriptor interface.
	/// </summary>
	public class RegistryItemDescriptor : IRegistryItemDescriptor
	{
		/// <summary>
		/// Array of objects describing meta data.
		/// </summary>
		private object [] data;

		/// <summary>
		/// Creates a registry item descriptor for the given 
		/// set of descriptors and the given registry item.
		/// </summary>
		/// <param name="data">array of meta data for the item</param>
		public RegistryItemDescriptor(params object [] data)
		{
			// The array is kept by reference. Changes the caller makes to it later show through
			// the getters.
			this.data = data;
		}

		/// <summary>
		/// Gets/returns registry item that should be
		/// registered at the registry.
		/// </summary>
		public object RegistryItem
		{
			get 
			{
				// This is null when the array is null or empty.
				object result = null;
				if (data != null && data.Length > 0) {
					// The item is always the last element. For { a, b, c }, RegistryItem is c.
					result = data[data.Length - 1];
				}
				return result;
			}
		}

		/// <summary>
		/// Gets/returns the meta data (i.e. additional data, like category, type etc.)
		/// for the registry item descriptor.
		/// The last meta data item is the item itself.
		/// </summary>
		/// <param name="index">item index in the array of meta data items</param>
		/// <returns>meta data item</returns>
		public object getDescriptor(int index)
		{
			// The last element is excluded, because it is the item. For length 4, indices 0 to 2
			// return values and 3 returns null. A negative index throws.
			object result = (data != null && data.Length - 1 > index) ? data[index] : null;
			return result;
		}
		
		/// <summary>
		/// Gets/returns the meta data (i.e. additional data, like category, type etc.)
		/// for the registry item descriptor.
		/// The last meta data item is the item itself.
		/// </summary>
		/// <param name="startIndex">item index that is used in the array
		/// as the first item for the result set</param>
		/// <returns>meta data items</returns>
		public object[] getDescriptors(int startIndex)
		{
			// This counts the elements from startIndex up to, but not including, the item. For
			// length 5 and startIndex 1, three elements are copied (indices 1 to 3). A null array
			// throws here.
			int reslength = data.Length - 1 - startIndex;
			// When startIndex lies at or past the item, the result is an empty array, not null.
			if (reslength < 0) {
				reslength = 0;
			}
			object[] result = new object [reslength];
			if (reslength > 0) 
			{
				Array.Copy(data, startIndex, result, 0, reslength);
			}
			return result;
		}
	}
}

/*
 * Indexes descriptor-performer pairs by the uin of each descriptor. For each uin it keeps a list
 * of mutually compatible pairs, and it keeps a separate list of uins in first-seen order.
 * addDescriptor filters each new pair against the existing ones for its uin, and fixup then sorts
 * every list by ascending priority. Lookups hand back copied arrays or the shared empty array. A
 * table can also be built by merging others, where a later part's list for a uin replaces an
 * earlier one.
 */
namespace Elrevia.Together.Model3.Elements
{
	using System;
	using System.Collections;
	using Elrevia.Together.InternalAPI.Diagnostics;
	using Elrevia.Together.OpenAPI3.Model.Elements;
	using Elrevia.Together.OpenAPI3.Model;
	using Elrevia.Together.OpenAPI3.Model.Extension.Performers;
	using IPerformer = Elrevia.Together.OpenAPI3.Model.Extension.Performers.IPerformer;

	internal class UinDescriptorTable
	{
		private Hashtable uinMap = new Hashtable();
		private ArrayList uinList = new ArrayList();
		private bool empty = true;
		public static readonly DescriptorPerformerPair[] EMPTY_UINPAIR_ARRAY = new DescriptorPerformerPair[0];

		public UinDescriptorTable()
		{
		}

		/// <summary>
		/// The merged table holds the same per-uin list objects as its parts, not copies of them.
		/// </summary>
		public UinDescriptorTable(params UinDescriptorTable[] parts)
		{
			foreach (UinDescriptorTable uindescriptortable in parts)
			{
				this.uinList.AddRange(uindescriptortable.uinList);
				foreach (string text in uindescriptortable.uinMap.Keys)
				{
					this.uinMap[text] = uindescriptortable.uinMap[text];
				}
			}
			this.empty = false;
		}

		public void addDescriptor(UniqueNameDescriptor descriptor, IPerformer performer)
		{
			string uin = descriptor.getUin();
            if (this.uinMap[uin] == null)
			{
				this.uinMap[uin] = new ArrayList();
				this.uinList.Add(uin);
			}
			this.doAddCompatibleDescriptor(new DescriptorPerformerPair(descriptor, performer));
			this.empty = false;
		}

		/// <summary>
		/// Scans the uin's list from its end for the first pair that is incompatible with the new
		/// one in either direction. If one is found, the new pair replaces it only when the
		/// existing priority is higher; otherwise the new pair is dropped. A pair compatible with
		/// every entry is appended. Example: an incompatible existing pair of priority 5 is
		/// replaced by a new pair of priority 3, while a new pair of priority 7 is discarded.
		/// </summary>
		private void doAddCompatibleDescriptor(DescriptorPerformerPair uppair)
		{
			ArrayList arrayList = (ArrayList)this.uinMap[uppair.Descriptor.getUin()];
			bool flag = false;
			int intendedPriority = uppair.Descriptor.getPriority();
			int num = arrayList.Count;
			while (--num >= 0)
			{
				DescriptorPerformerPair descriptorPerformerPair = (DescriptorPerformerPair)arrayList[num];
				if (!uppair.Descriptor.isCompatibleWith(descriptorPerformerPair.Descriptor)
					|| !descriptorPerformerPair.Descriptor.isCompatibleWith(uppair.Descriptor))
				{
					int otherPriority = descriptorPerformerPair.Descriptor.getPriority();
					flag = true;
					if (otherPriority > intendedPriority)
					{
						arrayList[num] = uppair;
						break;
					}
					else break;
				}
			}
			if (!flag)
			{
				arrayList.Add(uppair);
			}
		}

		public IEnumerator getUinEnumerator()
		{
			return this.uinList.GetEnumerator();
		}

		public ICollection getUinCollection()
		{
			return this.uinList;
		}

		public DescriptorPerformerPair[] getDescriptors(string uin)
		{
			ArrayList arrayList = this.uinMap[uin] as ArrayList;
			DescriptorPerformerPair[] result = EMPTY_UINPAIR_ARRAY;
			if (arrayList != null)
			{
				// Copying to an array means callers cannot add to or remove from the stored list.
				result = (DescriptorPerformerPair[])arrayList.ToArray(typeof(DescriptorPerformerPair));
			}
			return result;
		}

		public bool containsDescriptor(UniqueNameDescriptor descriptor)
		{
			string uin = descriptor.getUin();
			IList ilist = this.uinMap[uin] as IList;
			bool result = false;
			if (ilist != null)
			{
				foreach (DescriptorPerformerPair pair in ilist)
				{
					if (pair != null && descriptor.Equals(pair.Descriptor))
					{
						result = true;
						break;
					}
				}
			}
			return result;
		}

		public bool isEmpty()
		{
			return this.empty;
		}
		private static IComparer megaComparer = new UinDescriptorTable.MegaComparer();

		/// <summary>
		/// Orders pairs by descriptor priority, lowest first; equal priorities compare as 0.
		/// </summary>
		private class MegaComparer : IComparer
		{
			public int Compare(object x, object y)
			{
				int num = ((DescriptorPerformerPair)x).Descriptor.getPriority();
				int num2 = ((DescriptorPerformerPair)y).Descriptor.getPriority();
				int result = 0;
				if (num < num2)
				{
					result = -1;
				}
				else if (num > num2)
				{
					result = 1;
				}
				return result;
			}
		}
		/// <summary>
		/// Sorts each uin's list in ascending priority. ArrayList.Sort is not stable, so pairs of
		/// equal priority may change their relative order.
		/// </summary>
		public void fixup()
		{
			foreach (ArrayList list in uinMap.Values)
			{
				list.Sort(megaComparer);
			}
		}
	}

	internal class DescriptorPerformerPair
	{
		public readonly UniqueNameDescriptor Descriptor;
		public readonly IPerformer Performer;
		public DescriptorPerformerPair(UniqueNameDescriptor descriptor, IPerformer performer)
		{
			this.Descriptor = descriptor;
			this.Performer = performer;
		}

		/// <summary>
		/// Projects the descriptors out of the pairs, keeping their order.
		/// </summary>
		public static UniqueNameDescriptor[] toDescriptorArray(DescriptorPerformerPair[] uppairs)
		{
			UniqueNameDescriptor[] descriptors = new UniqueNameDescriptor[uppairs.Length];
			for (int idx = 0; idx < descriptors.Length; ++idx)
			{
				descriptors[idx] = uppairs[idx].Descriptor;
			}
			return descriptors;
		}
	}

}

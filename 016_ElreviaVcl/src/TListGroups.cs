/*
 * Holds a list view's groups and passes changes to the owner window: a single changed item goes to
 * UpdateGroup, and a whole-collection change goes to UpdateGroups. Add creates a group and then
 * refreshes all groups through the owner. NextGroupID gives the smallest non-negative ID that no
 * group uses.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.ComCtrls
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TListGroups : TCollection
	{
		internal TListGroup GetItem(int Index)
		{
			return base.GetItem(Index) as TListGroup;
		}

		internal void SetItem(int Index, TListGroup Value)
		{
			base.SetItem(Index, Value);
		}

		/// <summary>
		/// Refreshes only while the owner's handle exists, and BeginUpdate is always matched by
		/// EndUpdate even if the refresh fails.
		/// </summary>
		internal void UpdateGroups()
		{
			if (Owner().HandleAllocated())
			{
				BeginUpdate();
				try
				{
					Owner().UpdateGroups();
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		/// <summary>
		/// Starts at 0 and rescans the groups from the start each time some group already holds the
		/// candidate. It returns when a full pass finds no match. For example, IDs 0, 2, 1 lead the
		/// candidate through 1, 2 and 3, and the result is 3. An empty collection gives 0.
		/// </summary>
		internal int GetNextGroupID()
		{
			var num = 0;
			if (Count != 0)
			{
				while (true)
				{
					var count = Count - 1;
					if (0 <= count)
					{
						for (var i = 0; i <= count; i++)
						{
							if (this[i].GroupID == num)
							{
								num++;
								break;
							}
							// The candidate is returned only after the last item has also been
							// checked and did not match.
							if (i == Count - 1)
							{
								return num;
							}
						}
					}
				}
			}
			return num;
		}

		protected internal override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}

		protected internal override void Update(TCollectionItem Item)
		{
			if (Item != null)
			{
				Owner().UpdateGroup(Item.Index);
			}
			else
			{
				Owner().UpdateGroups();
			}
		}

		public TListGroups(TCustomListView AOwner)
			: base(TListGroup.__TypeRef)
		{
			FOwner = AOwner;
		}

		public TListGroup Add()
		{
			var num = base.Add() as TListGroup;
			UpdateGroups();
			return num;
		}

		public TCustomListView Owner()
		{
			return FOwner;
		}

		[Browsable(false)]
		[IndexerName("Items")]
		public TListGroup this[int Index]
		{
			get
			{
				return GetItem(Index);
			}
			set
			{
				SetItem(Index, value);
			}
		}

		[Browsable(false)]
		public int NextGroupID
		{
			get
			{
				return GetNextGroupID();
			}
		}
	}
}

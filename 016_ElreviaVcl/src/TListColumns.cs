/*
 * Keeps a list view's column collection in step with the owner's native window. Add creates a
 * column and then rebuilds every native column from the collection. Update passes a single changed
 * item to the owner's UpdateColumn and a whole-collection change to UpdateColumns. Native calls
 * happen only while the owner's handle is allocated.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl
{
	[TUnitName("Elrevia.Vcl.ComCtrls")]
	public partial class TListColumns : TCollection
	{
		internal TListColumn GetItem(int Index)
		{
			return base.GetItem(Index) as TListColumn;
		}

		internal void SetItem(int Index, TListColumn Value)
		{
			base.SetItem(Index, Value);
		}

		/// <summary>
		/// Rebuilds the native columns: all are deleted, then one is inserted per collection item
		/// with its stored width, and the owner is asked to refresh them all. BeginUpdate and
		/// EndUpdate wrap the work, and the finally block ensures EndUpdate still runs if a call
		/// fails.
		/// </summary>
		internal void UpdateCols()
		{
			if (Owner().HandleAllocated())
			{
				BeginUpdate();
				try
				{
					var count = Count - 1;
					if (count >= 0)
					{
						// Deletion runs from the highest index down to 0, so removing one column
						// never shifts an index still to be removed.
						var index = count;
						while (true)
						{
							CommCtrl.ListView_DeleteColumn(Owner().Handle, index);
							if (index == 0)
							{
								break;
							}
							index--;
						}
					}
					var count2 = Count - 1;
					if (0 <= count2)
					{
						for (var i = 0; i <= count2; i++)
						{
							var lvcol = default(tagLVCOLUMN);
							lvcol.mask = 3u;
							lvcol.fmt = 0;
							lvcol.cx = (int)this[i].FWidth;
							CommCtrl.ListView_InsertColumn(Owner().Handle, i, lvcol);
							// Each order tag is reset to the column's position, so after a rebuild
							// the order matches the collection: the third item gets tag 2.
							this[i].FOrderTag = i;
						}
					}
					Owner().UpdateColumns();
				}
				finally
				{
					EndUpdate();
				}
			}
		}

		protected internal override MarshalByRefObject GetOwner()
		{
			return FOwner;
		}

		protected internal override void Update(TCollectionItem Item)
		{
			if (Item != null)
			{
				Owner().UpdateColumn(Item.Index);
			}
			else
			{
				Owner().UpdateColumns();
			}
		}

		public TListColumns(TCustomListView AOwner)
			: base(TListColumn.__TypeRef)
		{
			FOwner = AOwner;
		}

		public TListColumn Add()
		{
			var num = base.Add() as TListColumn;
			UpdateCols();
			return num;
		}

		public TCustomListView Owner()
		{
			return FOwner;
		}

		[Browsable(false)]
		[IndexerName("Items")]
		public TListColumn this[int Index]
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
	}
}

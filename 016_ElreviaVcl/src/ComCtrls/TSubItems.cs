using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.ListActns;

namespace Elrevia.Vcl.ComCtrls
{
	/// <summary>
	/// A list item's sub-items (the texts of its other columns), which no file held: written from
	/// TListItem's calls. Each sub-item keeps its own image index (-1: none), in step with the
	/// texts as they are added, inserted, deleted, exchanged or cleared; a text set on an item of
	/// a list view with a window is told to the native item's column (sub-item 0 is column 1).
	/// </summary>
	public class TSubItems : TStringList
	{
		internal TListItem FOwner;
		internal List<int> FImageIndices = new List<int>();

		public TSubItems(TListItem AOwner) { FOwner = AOwner; }

		[System.Runtime.CompilerServices.IndexerName("ImageIndex")]
		public int this[int Index]
		{
			get => FImageIndices[Index];
			set => FImageIndices[Index] = value;
		}

		public override int AddObject(string S, object AObject)
		{
			int Result = base.AddObject(S, AObject);
			FImageIndices.Insert(Result, -1);
			SetNativeText(Result, S);
			return Result;
		}

		public override void Insert(int Index, string S)
		{
			base.Insert(Index, S);
			FImageIndices.Insert(Index, -1);
			for (int I = Index; I < Count; I++) SetNativeText(I, Get(I));
		}

		public override void Put(int Index, string S)
		{
			base.Put(Index, S);
			SetNativeText(Index, S);
		}

		public override void Delete(int Index)
		{
			base.Delete(Index);
			FImageIndices.RemoveAt(Index);
		}

		public override void Clear()
		{
			base.Clear();
			FImageIndices.Clear();
		}

		public override void Exchange(int Index1, int Index2)
		{
			base.Exchange(Index1, Index2);
			int Image = FImageIndices[Index1];
			FImageIndices[Index1] = FImageIndices[Index2];
			FImageIndices[Index2] = Image;
		}

		void SetNativeText(int Index, string S)
		{
			TCustomListView LListView = FOwner?.Owner?.Owner;
			if (LListView != null && !LListView.OwnerData && LListView.HandleAllocated())
				Elrevia.Vcl.CommCtrl.Unit.ListView_SetItemText(LListView.Handle, FOwner.Index, Index + 1, S);
		}
	}

	/// <summary>
	/// The link of a list view to a list action, which no file held: written from its callers
	/// (TCustomListView.GetActionLinkClass, TListActionLink.RefreshControl). The action's items
	/// become the list view's items, its image list the list view's small and large images.
	/// </summary>
	public partial class TListViewActionLink : TListActionLink
	{
		public TListViewActionLink(object AClient) : base(AClient) { }

		protected internal override void AddItem(TListControlItem AnItem)
		{
			AddItem(AnItem.Caption, AnItem.ImageIndex, AnItem.Data);
		}

		protected internal override void AddItem(string ACaption, int AImageIndex, object DataPtr)
		{
			TListItem LItem = ((TCustomListView)(object)FClient).Items.Add();
			LItem.Caption = ACaption;
			LItem.ImageIndex = AImageIndex;
			LItem.Data = DataPtr;
		}

		protected internal override void SetImages(Elrevia.Vcl.ImgList.TCustomImageList Value)
		{
			TCustomListView LListView = (TCustomListView)(object)FClient;
			LListView.SmallImages = Value;
			LListView.LargeImages = Value;
		}

		[CLSCompliant(false), ComVisible(false)]
		public class ne : Elrevia.Vcl.Controls.TWinControlActionLink.jr
		{
			public static readonly ne csa = new ne();
			public ne() { FInstanceTypeHandle = typeof(TListViewActionLink).TypeHandle; }
		}
	}
}

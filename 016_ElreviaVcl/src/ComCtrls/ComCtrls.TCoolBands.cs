/*
 * Holds the TCoolBand items of a TCoolBar as a typed collection. The indexer, Add and FindBand
 * cast base items to TCoolBand, and GetOwner reports the bar as owner. Item changes reach the bar
 * through Update unless FUpdateSuppressed is set: the changed item's index is passed, or a
 * separate bar method is called for collection-wide changes. A nested class records the type
 * handle and parent class and can construct instances for a given bar.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;

using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.CommCtrl;
using Elrevia.Vcl.ComStrs;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.RTLConsts;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.ToolWin;
using Elrevia.Vcl.Windows;
using Delphi = Elrevia.Delphi;


namespace Elrevia.Vcl.ComCtrls
{
	public partial class TCoolBands  : TCollection
	{
		public TCoolBands(TCoolBar CoolBar) : base(TCoolBand.ov.ctp)
		{
			FCoolBar = CoolBar;
			FCoolBandHashTable = new Hashtable();
			// Update checks this flag, so notifications reach the bar from construction on until
			// it is set.
			FUpdateSuppressed = false;
		}


		public override void Dispose()
		{
			// The Disposed_ guard makes repeated Dispose calls free the hashtable and dispose the
			// base only once.
			if (!Disposed_)
			{
				Delphi.TObjectHelper.Free(FCoolBandHashTable);
				base.Dispose();
				Disposed_ = true;
			}
		}


		internal TCoolBand GetBand(int Value)
		{
			return base.GetItem(Value) as TCoolBand;
		}


		internal void SetBand(int Value, TCoolBand AValue)
		{
			base.SetItem(Value, AValue);
		}


		public TCoolBand Add()
		{
			return base.Add() as TCoolBand;
		}


		public TCoolBand FindBand(TControl AControl)
		{
			TCoolBand result;
			// Linear scan in index order, so with duplicate controls the lowest-index band is
			// returned; an empty collection or no match falls through to null.
			for (int Self = 0, Result_ = base.Count - 1; Self <= Result_; Self++)
			{
				result = base.GetItem(Self) as TCoolBand;
				if (object.Equals(result.FControl, AControl)) return result;
			}


			result = null;
			return result;
		}


		protected override MarshalByRefObject GetOwner()
		{
			return FCoolBar;
		}


		protected override void Update(TCollectionItem Item)
		{
			if (!FUpdateSuppressed)
			{
				// A null Item means the whole collection changed, so the bar gets the no-argument
				// call instead of an index.
				if (Item != null)
					FCoolBar.c(Item.Index);
				else
					FCoolBar.i();
			}
		}


		protected internal bool HaveGraphic()
		{
			int I;
			bool result = false;
			// Scans from the last band down and stops at the first non-empty bitmap; with no bands
			// the result stays false.
			for (I = Count - 1; I >= 0; I--) if (!this[I].FNativeBitmap.Empty)
				{
					result = true;
					break;
				}
			return result;
		}


		[CLSCompliant(false)]
		[ComVisible(false)]
		public new partial class ox  : TCollection.MetaTCollection
		{
			public ox()
			{
				FInstanceTypeHandle = typeof(TCoolBands).TypeHandle;
				FClassParent = TCollection.MetaTCollection.Instance;
			}


			static ox()
			{
				ctr = new TCoolBands.ox();
				// Forces TCoolBands' static constructor, which in turn runs Unit's, as soon as
				// this class is first used.
				RuntimeHelpers.RunClassConstructor(typeof(TCoolBands).TypeHandle);
			}


			public virtual object __n44d8890f883820620ec58307(TCoolBar CoolBar)
			{
				object Result;
				Result = new TCoolBands(CoolBar);
				return Result;
			}
		}


		[Browsable(false)] public TCoolBar CoolBar { get { return FCoolBar; } }
		[Browsable(false)] [IndexerName("Items")] public new TCoolBand this[int Index] { get { return GetBand(Index); } set { SetBand(Index, value); } }


		static TCoolBands()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}

}

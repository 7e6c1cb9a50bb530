/*
 * Holds a status bar's panels as a typed collection and sends collection change notices to the
 * owning bar. A change to one item invalidates only that panel, and a change with no item rebuilds
 * the whole part layout. Both use the non-apply pass, so the text is sent on the next paint.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;



using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.CommCtrl;


using Elrevia.Delphi;

namespace Elrevia.Vcl.ComCtrls
{
	public partial class TStatusPanels : TCollection
	{
	internal TStatusPanel GetPanel(Int32 Index)
	{
		return GetItem(Index) as TStatusPanel;
	}

	internal void SetPanel(Int32 Index, TStatusPanel Value)
	{
		SetItem(Index, Value);
	}

	/// <summary>
	/// Reports the status bar as the owner.
	/// </summary>
	protected override MarshalByRefObject GetOwner()
	{
		return bhv;
	}

	protected override void Update(TCollectionItem Item)
	{
		if (Item != null)
		bhv.UpdatePanel(Item.Index, false);
		 else
		bhv.UpdatePanels(true, false);
	}

/// <summary>Creates and adds a new item to the end of the collection.</summary>
	public TStatusPanel Add()
	{
		return base.Add() as TStatusPanel;
	}

/// <summary>Add or insert a new panel to a TStatusPanels collection.</summary>
	public TStatusPanel AddItem(TStatusPanel Item, Int32 Index)
	{
		TStatusPanel Result;

		// With no item given, the bar's CreatePanel builds one, so OnCreatePanelClass can choose
		// its class. A negative Index places the panel last: once the panel has joined, Count
		// already includes it, so Count - 1 is its own slot.
		if (Item == null)
		Result = bhv.CreatePanel();
		 else
		Result = Item;

		if (Result != null)
		{
		Result.Collection = this;
		if (Index < 0)
		Index = base.Count - 1;
		Result.Index = Index;
		}

		return Result;
	}

/// <summary>Inserts and returns a new item at the given position in the collection.</summary>
	public TStatusPanel Insert(Int32 Index)
	{
		// Goes through AddItem so inserted panels also use the bar's panel class.
		return AddItem(null, Index);
	}

	// Properties

	/// <summary>Provides indexed access to the collection's items.</summary>
	[System.Runtime.CompilerServices.IndexerName("Items")]
	[System.ComponentModel.Browsable(false)]
	public new TStatusPanel this[Int32 Index]
	{
		get { return GetPanel(Index); }
		set { SetPanel(Index, value); }
	}
	

	static TStatusPanels() { RuntimeHelpers.RunClassConstructor(typeof(ComCtrls.Unit).TypeHandle); }

	[CLSCompliant(false)]
	[ComVisible(false)]
	public class no : TCollection.MetaTCollection
	{
		public static no csk;

		public no()
		{
			FInstanceTypeHandle = typeof(TStatusPanels).TypeHandle;
			FClassParent = TCollection.MetaTCollection.Instance;
		}
		
		static no() { csk = new no(); RuntimeHelpers.RunClassConstructor(typeof(TStatusPanels).TypeHandle); }
		
		public virtual Object __n44d8890f883820620ec58307(TCustomStatusBar StatusBar)
		{
			return new TStatusPanels(StatusBar);
		}
	}

	}
}

/*
 * An ordered collection of menu items. Items can be read by index, found by caption or name,
 * counted and cleared. New entries can be built from text, from a TBasicAction or as lines. Every
 * AddItem, InsertItem, AddLine and InsertLine overload returns an IMenuItem.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Design.DesignMenus
{
	public interface IMenuItems
	{
		/// <summary>
		/// IndexerName("Items") sets the metadata name of this indexer; use Count() for the number
		/// of valid indexes.
		/// </summary>
		[IndexerName("Items")]	// Mark as indexed property
		[Browsable(false)]
		IMenuItem this[int Index] { get; }

		/// <summary>
		/// SameAs takes an untyped object, so a value of any type can be passed for comparison.
		/// </summary>
		bool SameAs([In] object AItem);

		IMenuItem Find(
			[In] string ACaption);

		IMenuItem FindByName([In] string AName);


		int Count();
		void Clear();

		/// <summary>
		/// The trailing parameters carry DefaultParameterValue defaults: a null click handler, a
		/// help context of 0 and an empty name.
		/// </summary>
		IMenuItem AddItem(
			[In] string ACaption, 

			TShortCut AShortCut,

			bool AChecked,

			bool AEnabled,

			[DefaultParameterValue(null)] TNotifyEvent AOnClick,

			[DefaultParameterValue((THelpContext)0)] THelpContext hCtx,
			[In]
			[DefaultParameterValue("")] string AName);

		IMenuItem AddItem(TBasicAction AAction,  [In] [DefaultParameterValue("")] string AName);
		
		IMenuItem InsertItem(
			[In] string ACaption,

			TShortCut AShortCut,

			bool AChecked,

			bool AEnabled,

			[DefaultParameterValue(null)] TNotifyEvent AOnClick,

			[DefaultParameterValue((THelpContext)0)] THelpContext hCtx,

			[In]
			[DefaultParameterValue("")] string AName);

		IMenuItem InsertItem(TBasicAction AAction,  [In] [DefaultParameterValue("")] string AName);

		/// <summary>
		/// This overload and the action overload below it take an explicit Index; the earlier
		/// InsertItem overloads take no position.
		/// </summary>
		IMenuItem InsertItem(int Index, 

			[In] string ACaption,

			TShortCut AShortCut,

			bool AChecked,

			bool AEnabled,

			[DefaultParameterValue(null)] TNotifyEvent AOnClick,

			[DefaultParameterValue((THelpContext)0)] THelpContext hCtx,
			[In]
			[DefaultParameterValue("")] string AName);

		IMenuItem InsertItem(int Index,  TBasicAction AAction,  [In] [DefaultParameterValue("")] string AName);

		/// <summary>
		/// The line methods take only an optional name, with no caption, shortcut or click handler.
		/// </summary>
		IMenuItem AddLine(
			[In]
			[DefaultParameterValue("")] string AName);

		IMenuItem InsertLine(
			[In]
			[DefaultParameterValue("")] string AName);

		IMenuItem InsertLine(
			int Index, [In]
			[DefaultParameterValue("")] string AName);
	}
}

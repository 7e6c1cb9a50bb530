/*
 * Declares designer and stream persistence contracts, a list of object references, and two
 * byte-sized enums for text alignment and bidirectional display mode.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Classes
{
	public interface IDesignCollection
	{
		int GetAttrCount();
		string GetAttr(int Index);
		string GetItemAttr(int Index, int ItemIndex);
	}

	public interface IDesignCollectionItem
	{
		MarshalByRefObject GetOwner();
	}

	public interface IDesignerNotify
	{
		void Modified();
		/// <summary>
		/// Passes the affected object together with a TOperation that says what happened to it.
		/// </summary>
		void Notification(MarshalByRefObject AnObject, TOperation Operation);
	}

	/// <summary>
	/// A list of object references whose Items, Capacity and Count properties are paired with
	/// explicit Get/Put and Get/Set accessor methods, plus Lock and Unlock calls.
	/// </summary>
	public interface IInterfaceList
	{
		/// <summary>
		/// IndexerName exposes the indexer as Items to other .NET languages and reflection, and
		/// Browsable(false) hides it from property grids.
		/// </summary>
		[System.Runtime.CompilerServices.IndexerName("Items"),
		System.ComponentModel.Browsable(false)]
		object this[int Index] { get; [param: System.Runtime.InteropServices.In] set; }

		[System.ComponentModel.Browsable(false)]
		int Capacity { get; set; }

		[System.ComponentModel.Browsable(false)]
		int Count { get; set; }

		void Clear();
		void Delete(int Index);
		void Exchange(int Index1, int Index2);
		object First();
		int IndexOf([System.Runtime.InteropServices.In] object Item);
		int Add([System.Runtime.InteropServices.In] object Item);
		void Insert(int Index, [System.Runtime.InteropServices.In] object Item);
		object Last();
		int Remove([System.Runtime.InteropServices.In] object Item);

		// The accessors of Items, Capacity and Count.
		object Get(int Index);
		int GetCapacity();
		int GetCount();
		void Put(int Index, object Item);
		void SetCapacity(int NewCapacity);
		void SetCount(int NewCount);

		void Lock();
		void Unlock();
	}

	public interface IStreamPersist
	{
		void LoadFromStream(TStream Stream);
		void SaveToStream(TStream Stream);
	} //IStreamPersist

	/// <summary>
	/// Stored as a byte, so the ordinals (taLeftJustify 0, taRightJustify 1, taCenter 2) are the
	/// values kept, and reordering the members changes them.
	/// </summary>
	public enum TAlignment : byte
	{
		taLeftJustify, // Left-justify
		taRightJustify, // Right-justify
		taCenter // Center text
	} //TAlignment

	public enum TBiDiMode : byte
	{
		bdLeftToRight, // Displays text from left to right
		bdRightToLeft, // Displays text from right to left
		bdRightToLeftNoAlign, // Displays text from right to left, but not right-aligned
		/// <summary>
		/// As the fourth member, this one has ordinal 3.
		/// </summary>
		bdRightToLeftReadingOnly
	} //TBiDiMode
}

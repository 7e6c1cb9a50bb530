/*
 * BucketEntry is a node that can link to another entry through Next and carries a Group number,
 * plus object-style members that all forward to TObjectHelper. EntryBucketList is a TBucketList
 * keyed by class references that casts stored values to BucketEntry. TInstProp pairs an object
 * instance with one of its member descriptions.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Elrevia.Delphi;
using Elrevia.Delphi.Interop;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.Actions;
using Elrevia.Vcl.Interop;
using Elrevia.Vcl.Units;
using Elrevia.Delphi.Units;
using System;

namespace Elrevia.Vcl.Design {
	internal partial class BucketEntry
	{
		/// <summary>
		/// Link to another entry of the same type, so entries can form a singly linked chain.
		/// </summary>
		public BucketEntry Next;
		public int Group;
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		/// <summary>
		/// These static members take the class reference as Self rather than an instance, so they
		/// can be called on a class without creating an object; each passes Self straight to
		/// TObjectHelper.
		/// </summary>
		[TMethod(4)]
		public static string ClassName(BucketEntryClassRef Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		[TMethod(4)]
		public static bool ClassNameIs(BucketEntryClassRef Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(BucketEntryClassRef Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		[TMethod(4)]
		public static Type ClassInfo(BucketEntryClassRef Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		[TMethod(4)]
		public static bool InheritsFrom(BucketEntryClassRef Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		[TMethod(4)]
		public static MemberInfo MethodAddress(BucketEntryClassRef Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		[TMethod(4)]
		public static string MethodName(BucketEntryClassRef Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		/// <summary>
		/// Message is passed by reference so the dispatched handler can replace it, and the caller
		/// sees that change.
		/// </summary>
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}

	/// <summary>
	/// Typed view over TBucketList: keys are class references and values are read back as
	/// BucketEntry.
	/// </summary>
	internal class EntryBucketList : TBucketList
	{
		protected internal BucketEntry GetData([TAliasType(typeof(ClassReference))] ClassReference AItem)
		{
			// The as cast yields null whenever the stored value is not a BucketEntry, instead of
			// throwing.
			BucketEntry result = get_Data(AItem) as BucketEntry;
			return result;
		}
		protected internal void SetData([TAliasType(typeof(ClassReference))] ClassReference AItem, [In] BucketEntry AData)
		{
			set_Data(AItem, AData);
		}
		public BucketEntry Add([TAliasType(typeof(ClassReference))] ClassReference AItem, BucketEntry AData)
		{
			// The base result is cast the same way, so a value that is not a BucketEntry comes
			// back as null.
			BucketEntry result = base.Add(AItem, AData) as BucketEntry;
			return result;
		}
		public BucketEntry Remove([TAliasType(typeof(ClassReference))] ClassReference AItem)
		{
			BucketEntry result = base.Remove(AItem) as BucketEntry;
			return result;
		}
		/// <summary>
		/// With no argument the list is built with the bl16 bucket size.
		/// </summary>
		public EntryBucketList([Optional, DefaultParameterValue(TBucketListSizes.bl16)] TBucketListSizes ABuckets) : base(ABuckets)
		{
		}
		/// <summary>
		/// IndexerName makes this indexer appear as Data to other languages, and both accessors go
		/// through GetData and SetData, so reads get the same as-cast.
		/// </summary>
		[IndexerName("Data")]
		[Browsable(false)]
		public BucketEntry this[[TAliasType(typeof(ClassReference))] ClassReference AItem]
		{
			get
			{
				BucketEntry result = GetData(AItem);
				return result;
			}
			[param: In]
			set
			{
				SetData(AItem, value);
			}
		}
	}

	/// <summary>
	/// Pairs an instance with the member metadata of one of its properties.
	/// </summary>
	[TUnitName("Elrevia.Vcl.Design.DesignEditors")]
	public struct TInstProp
	{
		public MarshalByRefObject Instance;
		public MemberInfo PropInfo;
	}
}

/*
 * Defines two collections, one for rows and one for columns, belonging to an owner that reports
 * whether a given row or column is empty. They differ only in the item class they hold, the
 * caption format they use and which emptiness check they apply. Each collection formats attribute
 * 0 as a caption built from the item index, and blocks extracting an occupied row or column unless
 * the owner is being destroyed or updated. A nested factory records each collection type and its
 * parent, and builds instances for a given owner.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;

namespace Elrevia.Vcl.ExtCtrls
{
	/// <summary>
	///    Represents a collection of <see cref="TRowItem">TRowItem</see> objects.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtCtrls")]
	public class TRowCollection : TCellCollection
	{
		protected internal override string GetItemAttr(int Index, int ItemIndex)
		{
			string Result;
			// Only attribute 0 gets a caption here; for example, ItemIndex 3 is passed as the
			// single Format argument to Consts.sCellRow. Every other index goes to the base class.
			if (Index == 0)
			{
				string __with1;
				__with1 = Consts.sCellRow;
				object[] __with2 = new object[] { ItemIndex };
				Result = SysUtils.Format(__with1, __with2);
			}
			else
				Result = base.GetItemAttr(Index, ItemIndex);
			return Result;
		}
		
		protected internal override void Notify(TCollectionItem Item, TCollectionNotification Action)
		{
			// The base notification runs first, so the check below sees the collection as it
			// stands during extraction.
			base.Notify(Item, Action);
			// Removing an item is refused only while the owner is neither destroying nor updating
			// and the row still reports content. Teardown and batched updates skip the check, and
			// an empty row can always be extracted.
			if (Action == TCollectionNotification.cnExtracting
				&& (TComponentHelper.get_ComponentState((System.ComponentModel.Component)Owner()) & TComponentState.csDestroying) == 0
				&& (TComponentHelper.get_ComponentState((System.ComponentModel.Component)Owner()) & TComponentState.csUpdating) == 0
				&& !Owner().IsRowEmpty(Item.Index))
				throw new EGridPanelException(Consts.sCannotDeleteRow);
		}
		
		static TRowCollection()
		{
			// Forces the ExtCtrls unit's static initialisation to run before this collection type
			// is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}
		
		/// <summary>
		/// Passing the TRowItem class makes the base collection create TRowItem instances when
		/// items are added.
		/// </summary>
		public TRowCollection(System.MarshalByRefObject AOwner) : base(AOwner, TRowItem.__Class.__ClassType)
		{
		}
		
		/// <summary>
		///    Adds a new row at the end of the collection.
		/// </summary>
		public TRowItem Add()
		{
			// The `as` cast yields null rather than throwing if the base returns an item of
			// another class.
			TRowItem result = base.Add() as Elrevia.Vcl.TRowItem;
			return result;
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class RowCollectionFactory : TCellCollection.__Class
		{
			public RowCollectionFactory()
			{
				// Records which managed type this factory stands for, with TCellCollection's
				// factory as its parent.
				FInstanceTypeHandle = typeof(TRowCollection).TypeHandle;
				FClassParent = Elrevia.Vcl.TCellCollection.__Class.__ClassType;
			}
			
			// Creates an instance of the type that represents
			// this Delphi class
			static RowCollectionFactory()
			{
				// The static constructor publishes a single factory instance in __ClassType, then
				// makes sure TRowCollection's own static initialisation has run.
				__ClassType = new Elrevia.Vcl.TRowCollection.RowCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TRowCollection).TypeHandle);
			}
			
			public virtual object CreateInstance(System.MarshalByRefObject AOwner)
			{
				// Each call builds a new collection bound to the given owner.
				object result = new Elrevia.Vcl.TRowCollection(AOwner);
				return result;
			}
		}
	}
	
	/// <summary>
	///    Represents a collection of <see cref="TColumnItem">TColumnItem</see> objects.
	/// </summary>
	[Elrevia.Delphi.TUnitName("Elrevia.Vcl.ExtCtrls")]
	public class TColumnCollection : TCellCollection
	{
		protected internal override string GetItemAttr(int Index, int ItemIndex)
		{
			string Result;
			// Same rule as for rows, but the caption comes from Consts.sCellColumn.
			if (Index == 0)
			{
				string __with1;
				__with1 = Consts.sCellColumn;
				object[] __with2 = new object[] { ItemIndex };
				Result = SysUtils.Format(__with1, __with2);
			}
			else
				Result = base.GetItemAttr(Index, ItemIndex);
			return Result;
		}
		
		protected internal override void Notify(TCollectionItem Item, TCollectionNotification Action)
		{
			base.Notify(Item, Action);
			// Mirrors the row rule but asks the owner whether the column is empty before allowing
			// extraction.
			if (Action == TCollectionNotification.cnExtracting
				&& (TComponentHelper.get_ComponentState((System.ComponentModel.Component)Owner()) & TComponentState.csDestroying) == 0
				&& (TComponentHelper.get_ComponentState((System.ComponentModel.Component)Owner()) & TComponentState.csUpdating) == 0
				&& !Owner().IsColumnEmpty(Item.Index))
				throw new EGridPanelException(Consts.sCannotDeleteColumn);
		}
		
		static TColumnCollection()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ExtCtrls).TypeHandle);
		}
		
		/// <summary>
		/// The base collection creates TColumnItem instances for this collection.
		/// </summary>
		public TColumnCollection(System.MarshalByRefObject AOwner) : base(AOwner, TColumnItem.__Class.__ClassType)
		{
		}
		
		/// <summary>
		///    Adds a new column at the end of the collection.
		/// </summary>
		public TColumnItem Add()
		{
			TColumnItem result = base.Add() as Elrevia.Vcl.TColumnItem;
			return result;
		}
		
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public partial class ColumnCollectionFactory : TCellCollection.__Class
		{
			public ColumnCollectionFactory()
			{
				FInstanceTypeHandle = typeof(TColumnCollection).TypeHandle;
				FClassParent = Elrevia.Vcl.TCellCollection.__Class.__ClassType;
			}
			
			// Creates an instance of the type that represents
			// this Delphi class
			static ColumnCollectionFactory()
			{
				// Publishes the single column factory, then runs TColumnCollection's static
				// initialisation.
				__ClassType = new Elrevia.Vcl.TColumnCollection.ColumnCollectionFactory();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TColumnCollection).TypeHandle);
			}
			
			public virtual object CreateInstance(System.MarshalByRefObject AOwner)
			{
				// Creates a new column collection owned by AOwner.
				object result = new Elrevia.Vcl.TColumnCollection(AOwner);
				return result;
			}
		}
	}
}

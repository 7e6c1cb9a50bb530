/*
 * Defines two small per-item records and their object-model plumbing. TCheckListBoxDataWrapper
 * holds an item's attached object, its check state, and disabled and header flags. Its Checked
 * property is a boolean view over the single FState field. TSaveStateInfo captures a state and
 * disabled pair at construction. Both classes force Unit's class constructor to run first. Their
 * ObjectDecl members forward to TObjectHelper: instance members pass this, and class-level members
 * take the nested bg or bh class reference, each of which carries its outer class's type handle.
 */
using Elrevia.Delphi;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Reflection;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Themes;
namespace Elrevia.Vcl.CheckLst
{
	///
	///<summary>
	//// <summary>
	/// Wrapper for data stored for each item.
	/// </summary>
	///
	///</summary>
	internal partial class TCheckListBoxDataWrapper
	{
		/// <summary>
		/// Object attached to the item, stored as given; none of the members shown here read or
		/// change it.
		/// </summary>
		internal object FData;
		/// <summary>
		/// Single source of the check state: Checked and State both read and write this field, so
		/// they can never disagree.
		/// </summary>
		internal Elrevia.Vcl.StdCtrls.TCheckBoxState FState;
		internal bool FDisabled;
		internal bool FHeader;
		
		/// <summary>
		/// Makes sure Unit's type initializer has run before this class is used. The runtime runs
		/// each type initializer only once, so a repeated call does nothing.
		/// </summary>
		static TCheckListBoxDataWrapper()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// True only for cbChecked; every other state gives false.
		/// </summary>
		internal bool GetChecked() // function GetChecked: Boolean;
		{
			unchecked
			{
				return FState == Elrevia.Vcl.StdCtrls.TCheckBoxState.cbChecked;
			}
		} // GetChecked
		
		/// <summary>
		/// Collapses the boolean to one of two states. Setting Checked and then reading State gives
		/// cbChecked for true and cbUnchecked for false, never any other value.
		/// </summary>
		internal void SetChecked(bool Value) // procedure SetChecked(Value: Boolean);
		{
			unchecked
			{
				if (Value)
				{
					FState = Elrevia.Vcl.StdCtrls.TCheckBoxState.cbChecked;
				}
				else
				{
					FState = Elrevia.Vcl.StdCtrls.TCheckBoxState.cbUnchecked;
				}
			}
		} // SetChecked
		
		/// <summary>
		/// Static and tied to no instance; it always returns cbUnchecked.
		/// </summary>
		public static Elrevia.Vcl.StdCtrls.TCheckBoxState GetDefaultState()  //  function GetDefaultState: TCheckBoxState;
		{
			unchecked
			{
				return Elrevia.Vcl.StdCtrls.TCheckBoxState.cbUnchecked;
			}
		} // GetDefaultState
		
		/// <summary>
		/// Example: with State = cbChecked this reads true; assigning false stores cbUnchecked in
		/// FState.
		/// </summary>
		[System.ComponentModel.Browsable( false)]
		public bool Checked
		{
			get
			{
				return GetChecked();
			}
			set
			{
				SetChecked(value);
			}
		}
		
		/// <summary>
		/// Direct access to FState with no validation, so any TCheckBoxState value can be stored
		/// here, unlike through Checked.
		/// </summary>
		[System.ComponentModel.Browsable( false)]
		public Elrevia.Vcl.StdCtrls.TCheckBoxState State
		{
			get
			{
				return FState;
			}
			set
			{
				FState = value;
			}
		}
		
		[System.ComponentModel.Browsable( false)]
		public bool Disabled
		{
			get
			{
				return FDisabled;
			}
			set
			{
				FDisabled = value;
			}
		}
		
		[System.ComponentModel.Browsable( false)]
		public bool Header
		{
			get
			{
				return FHeader;
			}
			set
			{
				FHeader = value;
			}
		}
		
		#region ObjectDecl
		/// <summary>
		/// Forwards to TObjectHelper.Free; the class itself holds no handle or unmanaged resource.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		/// <summary>
		/// Class-level members take a bg class reference as Self instead of an instance, so they
		/// work without an object.
		/// </summary>
		public static string ClassName(TCheckListBoxDataWrapper.bg Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TCheckListBoxDataWrapper.bg Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(TCheckListBoxDataWrapper.bg Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(TCheckListBoxDataWrapper.bg Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TCheckListBoxDataWrapper.bg Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TCheckListBoxDataWrapper.bg Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TCheckListBoxDataWrapper.bg Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		/// <summary>
		/// Leaves FData null, FState at the enum's zero value, and both flags false.
		/// </summary>
		public TCheckListBoxDataWrapper() {}
		#endregion
	}
	
	///
	///<summary>
	//// <summary>
	/// Wrapper for saving state of objects
	/// </summary>
	///
	///</summary>
	internal partial class TSaveStateInfo
	{
		public Elrevia.Vcl.StdCtrls.TCheckBoxState FState;
		public bool FDisabled;
		
		static TSaveStateInfo()
		{
			RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
		
		/// <summary>
		/// The only constructor, so every instance gets both values when it is created; the fields
		/// stay public and writable afterwards.
		/// </summary>
		public TSaveStateInfo(Elrevia.Vcl.StdCtrls.TCheckBoxState State, bool Disabled)
		{
			FState = State;
			FDisabled = Disabled;
		}
		
		#region ObjectDecl
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasTypeAttribute(typeof(TClass))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		public static string ClassName(TSaveStateInfo.bh Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		public static bool ClassNameIs(TSaveStateInfo.bh Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[return: TAliasTypeAttribute(typeof(TClass))]
		public static ClassReference ClassParent(TSaveStateInfo.bh Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		public static System.Type ClassInfo(TSaveStateInfo.bh Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		public static bool InheritsFrom(TSaveStateInfo.bh Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		public static System.Reflection.MemberInfo MethodAddress(TSaveStateInfo.bh Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		public static string MethodName(TSaveStateInfo.bh Self, System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public Object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref Object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		#endregion
	}
	// The class references of the two helper classes, which their class-level members
	// (ClassName, InheritsFrom ...) take as Self.
	partial class TCheckListBoxDataWrapper
	{
		/// <summary>
		/// Class reference whose constructor stores TCheckListBoxDataWrapper's type handle in
		/// FInstanceTypeHandle; that handle is how a bg identifies the class it stands for.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class bg : ClassReference
		{
			public bg() { FInstanceTypeHandle = typeof(TCheckListBoxDataWrapper).TypeHandle; }
		}
	}

	partial class TSaveStateInfo
	{
		/// <summary>
		/// Same pattern for TSaveStateInfo: the constructor records that type's handle.
		/// </summary>
		[CLSCompliant(false), ComVisible(false)]
		public class bh : ClassReference
		{
			public bh() { FInstanceTypeHandle = typeof(TSaveStateInfo).TypeHandle; }
		}
	}
}

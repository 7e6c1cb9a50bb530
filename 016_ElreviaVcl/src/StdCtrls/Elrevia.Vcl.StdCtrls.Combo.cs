using TClass = Elrevia.Delphi.ClassReference;
using System;
using System.Collections;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using System.Security.Permissions;
using WMMessages = Elrevia.Vcl.Messages.Unit;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Menus;
using Elrevia.Vcl.ActnList;
using Elrevia.Vcl.SysUtils;
using RTLConsts = Elrevia.Vcl.RTLConsts;
using static Elrevia.Vcl.StdCtrls.Unit;
using Elrevia.Vcl.Consts;
using Elrevia.Vcl.ImgList;
using Elrevia.Vcl.Forms;


namespace Elrevia.Vcl.StdCtrls {
public partial class TComboChildren
{
	internal Windows.TFNWndProc EditWndProc;
	internal Windows.TFNWndProc ListWndProc;
	
	public void Free()
	{
		TObjectHelper.Free((Object) this);
	}

	[return: TAliasType(typeof(TClass))]
	public TClass ClassType()
	{
		return TObjectHelper.ClassType(this);
	}

	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName((TClass) Self);
	}

	public static bool ClassNameIs(MetaClass Self, [In]string Name)
	{
		return TObjectHelper.ClassNameIs((TClass) Self, Name);
	}

	[return: TAliasType(typeof(TClass))]
	public static TClass ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent((TClass) Self);
	}

	public static Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo((TClass) Self);
	}

	public static bool InheritsFrom(MetaClass Self, TClass AClass)
	{
		return TObjectHelper.InheritsFrom((TClass) Self, AClass);
	}

	public static System.Reflection.MemberInfo MethodAddress(MetaClass Self, [In]string AName)
	{
		return TObjectHelper.MethodAddress((TClass) Self, AName);
	}

	public static string MethodName(MetaClass Self, System.Reflection.MemberInfo ACode)
	{
		return TObjectHelper.MethodName((TClass) Self, ACode);
	}

	public Object FieldAddress([In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}

	public void Dispatch(ref Object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
}
}

namespace Elrevia.Vcl.StdCtrls {
public abstract partial class TCustomComboBoxStrings : TStrings, IDisposable
{
	internal Hashtable FObjectHandles;
	protected internal bool Disposed_;

	public override int Count { get { return GetCount(); } }
	protected internal int GetCount()
	{
		return StdCtrls.Unit.SendComboMessage(ComboBox.Handle, 326, 0, 0);
	}
	
	/// <summary>
	/// Message 329 returns the item's text length; when it is -1 or 0, the text is not fetched and
	/// the result is an empty string.
	/// </summary>
	public override string Get(int Index)
	{
		int LText = StdCtrls.Unit.SendComboMessage(ComboBox.Handle, 329, Index, 0);
		string Result = default;
		if (LText != -1 && LText > 0)
		{
			Elrevia.Vcl.Messages.Unit.SendGetTextMessage(ComboBox.Handle, /*CB_GETLBTEXT*/328, Index, ref Result, LText, false);
		}
		else
		{
			if (Result == null)
				Result = string.Empty;
			if (0 > Result.Length)
                Result = Result.PadRight(0);
			else
                Result = Result.Substring(0, 0);
		}
		return Result;
	}

	/// <summary>
	/// Item data of -1 raises a list index error, and item data of 0 means no object is attached.
	/// Any other value is a key in FObjectHandles for the GCHandle that keeps the object.
	/// </summary>
	public override object GetObject(int Index)
	{
		int LResult = SendComboMessage(ComboBox.Handle, /*CB_GETITEMDATA*/336, Index, 0);
		if (LResult == -1)
			base.Error(RTLConsts.Unit.SListIndexError, Index);
		if (LResult != 0)
		    return ((System.Runtime.InteropServices.GCHandle) FObjectHandles[LResult]).Target;
		return null;
	}	

	/// <summary>
	/// The handle for the previous object is freed and removed before a new one is allocated, so
	/// each item keeps at most one live handle. The handle's hash code is both the table key and
	/// the item data.
	/// </summary>
	public override void PutObject(int Index, object AObject)
	{
		int oldPtr = SendComboMessage(ComboBox.Handle, /*CB_GETITEMDATA*/336, Index, 0);
		if (oldPtr != 0)
		{
            System.Runtime.InteropServices.GCHandle obj = (System.Runtime.InteropServices.GCHandle) FObjectHandles[oldPtr];
            if (obj.IsAllocated)
                obj.Free();
			FObjectHandles.Remove(oldPtr);
		}
        System.Runtime.InteropServices.GCHandle h = System.Runtime.InteropServices.GCHandle.Alloc(AObject);
        FObjectHandles.Add(((System.ValueType)h).GetHashCode(), h);
        Unit.SendComboMessage(ComboBox.Handle, /*CB_SETITEMDATA*/337, Index, ((System.ValueType)h).GetHashCode());
	}

	/// <summary>
	/// WM_SETREDRAW is sent with 0 while updating and 1 afterwards; Refresh repaints once redraw is
	/// back on.
	/// </summary>
	protected override void SetUpdateState(bool Updating)
	{
		Unit.SendComboMessage(ComboBox.Handle, /*WM_SETREDRAW*/11, (int)(sbyte) (!Updating ? 1 : 0), 0);
		if (!Updating)
			ComboBox.Refresh();
	}

	protected internal TCustomCombo ComboBox
	{
		get => FComboBox;
		set => FComboBox = value;
    }

	public TCustomComboBoxStrings()
	{
		FObjectHandles = new TGCHandleList();
	}
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			FObjectHandles.Clear();
			GC.SuppressFinalize(FObjectHandles);
			Disposed_ = true;
		}
	}
	/// <summary>
	/// Resetting the contents clears the combo's text, so it is saved first and restored after the
	/// handles are dropped.
	/// </summary>
	public override void Clear()
	{
		string SaveText = ComboBox.Text;
        Unit.SendComboMessage(ComboBox.Handle, /*CB_RESETCONTENT*/331, 0, 0);
		FObjectHandles.Clear();
		ComboBox.Text = SaveText;
		ComboBox.Update();
	}
	
	/// <summary>
	/// The object handle is released before the string is deleted, because the item data would no
	/// longer be readable afterwards.
	/// </summary>
	public override void Delete(int Index)
	{
		int oldPtr = SendComboMessage(ComboBox.Handle, /*CB_GETITEMDATA*/336, Index, 0);
		if (oldPtr != 0)
		{
			System.Runtime.InteropServices.GCHandle obj = (System.Runtime.InteropServices.GCHandle) FObjectHandles[oldPtr];
			if (obj.IsAllocated)
				obj.Free();
			FObjectHandles.Remove(oldPtr);
		}
        Unit.SendComboMessage(ComboBox.Handle, /*CB_DELETESTRING*/324, Index, 0);
	}

	public override int IndexOf(string S)
	{
        // A start index of -1 makes the exact-match search cover the whole list.
        return Elrevia.Vcl.Messages.Unit.SendTextMessage(ComboBox.Handle, /*CB_FINDSTRINGEXACT*/344, -1, S);
	}
}
}

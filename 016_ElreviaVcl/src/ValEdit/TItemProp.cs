/*
 * Holds the per-item editing settings of a value list editor: edit mask, edit style, pick list,
 * maximum length, read-only flag and key description. Each setter that affects editing stores the
 * value and calls UpdateEdit, which redraws the owning editor's in-place editor only while it is
 * editing and not inside an update batch. The pick list is created on first access, and its change
 * handler switches EditStyle between simple and pick-list styles to match whether it has items.
 * Persistence, naming and assignment go to TPersistentHelper, except that AssignTo copies every
 * setting when the target is another TItemProp.
 */
using System;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Reflection;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.MaskUtils;
using Elrevia.Vcl.AppEvnts;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Messages;
using Elrevia.Vcl.Variants;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.TypInfo;
using Elrevia.Vcl.SysUtils;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Grids;

namespace Elrevia.Vcl.ValEdit
{
public partial class TItemProp : MarshalByRefObject, IDisposable, Elrevia.Vcl.Classes.IPersistentHelper
{
	static TItemProp()
	{
		System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
	}
	
	/// <summary>
	/// These members forward to TObjectHelper, so the class offers the same object and class
	/// queries as other framework objects.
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
	
	public static string ClassName(MetaClass Self)
	{
		return TObjectHelper.ClassName(Self);
	}
	
	public static bool ClassNameIs(MetaClass Self,  [In] string Name)
	{
		return TObjectHelper.ClassNameIs(Self, Name);
	}
	
	[return: TAliasTypeAttribute(typeof(TClass))]
	public static ClassReference ClassParent(MetaClass Self)
	{
		return TObjectHelper.ClassParent(Self);
	}
	
	public static System.Type ClassInfo(MetaClass Self)
	{
		return TObjectHelper.ClassInfo(Self);
	}
	
	public static bool InheritsFrom(MetaClass Self,  ClassReference AClass)
	{
		return TObjectHelper.InheritsFrom(Self, AClass);
	}
	
	public static MemberInfo MethodAddress(MetaClass Self,  [In] string AName)
	{
		return TObjectHelper.MethodAddress(Self, AName);
	}
	
	public static string MethodName(MetaClass Self,  MemberInfo ACode)
	{
		return TObjectHelper.MethodName(Self, ACode);
	}
	
	public object FieldAddress( [In] string AName)
	{
		return TObjectHelper.FieldAddress(this, AName);
	}
	
	public void Dispatch(ref object Message)
	{
		TObjectHelper.Dispatch(this, ref Message);
	}
	
	/// <summary>
	/// Reads the field directly, so unlike the PickList getter it never creates an empty list.
	/// </summary>
	public bool HasPickList()
	{
		bool result = false;
		result = ((FPickList != null) && (FPickList.Count > 0));
		return result;
	}
	
	/// <summary>
	/// Creates the list on first use and hooks PickListChange, so edits to the list keep EditStyle
	/// in step.
	/// </summary>
	internal TStrings GetPickList()
	{
		TStrings result = null;
		if (FPickList == null)
		{
			FPickList = new TStringList();
			((TStringList) FPickList).OnChange = PickListChange;
		}
		result = FPickList;
		return result;
	}
	
	/// <summary>
	/// For example, adding the first item to an esSimple item makes it esPickList, and clearing all
	/// items turns it back to esSimple; any other style is left as set. Setting EditStyle also
	/// refreshes the editor.
	/// </summary>
	internal void PickListChange(object Sender)
	{
		if ((EditStyle == TEditStyle.esSimple) && (PickList.Count > 0))
			EditStyle = TEditStyle.esPickList;
		else if ((EditStyle == TEditStyle.esPickList) && (PickList.Count == 0))
			EditStyle = TEditStyle.esSimple;
	}
	
	internal void SetEditMask( [In] string  Value)
	{
		FEditMask = Value;
		UpdateEdit();
	}
	
	internal void SetMaxLength( [In] int  Value)
	{
		FMaxLength = Value;
		UpdateEdit();
	}
	
	internal void SetReadOnly( [In] bool  Value)
	{
		FReadOnly = Value;
		UpdateEdit();
	}
	
	internal void SetEditStyle( [In] TEditStyle  Value)
	{
		FEditStyle = Value;
		UpdateEdit();
	}
	
	/// <summary>
	/// Copies the given strings into this item's own list, creating it if needed, instead of
	/// keeping the caller's object.
	/// </summary>
	internal void SetPickList( [In] TStrings  Value)
	{
		PickList.Assign(Value);
		UpdateEdit();
	}
	
	/// <summary>
	/// Stores the text only; it does not refresh the editor.
	/// </summary>
	internal void SetKeyDesc( [In] string  Value)
	{
		FKeyDesc = Value;
	}
	
	/// <summary>
	/// Only redraws when the owning editor exists, is in edit mode and has FUpdateCount at zero, so
	/// changes made inside an update batch do not repaint.
	/// </summary>
	protected internal void UpdateEdit()
	{
		if ((FEditor != null) && FEditor.EditorMode && (FEditor.FUpdateCount == 0))
			FEditor.InvalidateEditor();
	}
	
	public TItemProp(TValueListEditor AEditor)
	{
		TPersistentHelper.Create(this);
		FEditor = AEditor;
	}
	
#region Property EditMask
	[Browsable(true)]
	public string EditMask
	{
		get { return FEditMask; }
		[param: In] set { SetEditMask(value); }
	}
#endregion
	
#region Property EditStyle
	[Browsable(true)]
	public TEditStyle EditStyle
	{
		get { return FEditStyle; }
		[param: In] set { SetEditStyle(value); }
	}
#endregion
	
#region Property KeyDesc
	[Browsable(true)]
	public string KeyDesc
	{
		get { return FKeyDesc; }
		[param: In] set { SetKeyDesc(value); }
	}
#endregion
	
#region Property PickList
	[Browsable(true)]
	public TStrings PickList
	{
		get { return GetPickList(); }
		[param: In] set { SetPickList(value); }
	}
#endregion
	
#region Property MaxLength
	[Browsable(true)]
	public int MaxLength
	{
		get { return FMaxLength; }
		[param: In] set { SetMaxLength(value); }
	}
#endregion
	
#region Property ReadOnly
	[Browsable(true)]
	public bool ReadOnly
	{
		get { return FReadOnly; }
		[param: In] set { SetReadOnly(value); }
	}
#endregion
	
	protected internal virtual void DefineProperties(TFiler Filer)
	{
		TPersistentHelper.DefineProperties(this, Filer);
	}
	
	void IPersistentHelper.DefineProperties(TFiler Filer)
	{
		DefineProperties(Filer);
	}
	
	protected internal virtual MarshalByRefObject GetOwner()
	{
		return TPersistentHelper.GetOwner(this);
	}
	
	MarshalByRefObject IPersistentHelper.GetOwner()
	{
		return GetOwner();
	}
	
	void IPersistentHelper.AssignTo(MarshalByRefObject Dest)
	{
		AssignTo(Dest);
	}
	
	/// <summary>
	/// Copies through the public properties, so each setter runs on the target and may refresh its
	/// editor; the pick list is copied by content. Any other target type is passed to the
	/// persistent helper.
	/// </summary>
	protected internal virtual void AssignTo(MarshalByRefObject Dest)
	{
		object t = null;
		t = Dest;
		if (t is TItemProp)
		{
			TItemProp ip = (TItemProp) t;
			ip.EditMask = EditMask;
			ip.EditStyle = EditStyle;
			ip.PickList.Assign(PickList);
			ip.MaxLength = MaxLength;
			ip.ReadOnly = ReadOnly;
			ip.KeyDesc = KeyDesc;
		}
		else
			TPersistentHelper.AssignTo(this, Dest);
	}
	
	public virtual void Assign(MarshalByRefObject Source)
	{
		TPersistentHelper.Assign(this, Source);
	}
	
	public virtual string GetNamePath()
	{
		return TPersistentHelper.GetNamePath(this);
	}
	
	public virtual IDesignerNotify GetRootDesigner()
	{
		return TPersistentHelper.GetRootDesigner(this);
	}
	
	/// <summary>
	/// FreeAndNil takes an object-typed reference, so the list goes through a local and is written
	/// back, leaving FPickList null; Disposed_ keeps a second call from freeing it again.
	/// </summary>
	public virtual void Dispose()
	{
		if (!Disposed_)
		{
			object t = null;
			t = FPickList;
			Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref t);
			FPickList = t as TStrings;
			Disposed_ = true;
		}
	}
	
	[ComVisible(false)]
	[CLSCompliantAttribute(false)]
	public class MetaClass : Elrevia.Delphi.ClassReference
	{
		public static MetaClass Instance;
		
		public MetaClass()
		{
			FInstanceTypeHandle = typeof(TItemProp).TypeHandle;
		}
		static MetaClass()
		{
			Instance = new MetaClass();
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TItemProp).TypeHandle);
		}
		/// <summary>
		/// Creates an item bound to the given editor, as the public constructor does.
		/// </summary>
		public virtual object __n44d8890f883820620ec58307(TValueListEditor AEditor)
		{
			return new TItemProp(AEditor);
		}
	}
	
}
}

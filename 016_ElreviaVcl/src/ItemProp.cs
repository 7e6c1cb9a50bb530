/*
 * Defines two helper types: TItemProp, which holds the per-row editing settings (mask, edit style,
 * pick list, maximum length, read-only flag, key description) used by a TValueListEditor, and
 * TGlyphList, an image list that reuses freed slots. Each TItemProp setter stores its value and
 * then calls UpdateEdit, which invalidates the owning editor's in-place editor only while it is
 * editing and its strings are not inside a batch update. The pick list is created on first access,
 * and its change handler switches the edit style between simple and pick-list as items appear or
 * vanish. TGlyphList tracks occupied slots in a bit set so that deleted indexes are handed out
 * again before the image list grows.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Delphi.System;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Elrevia.Delphi.Classes;
namespace Elrevia.Vcl
{
	[Elrevia.Delphi.TUnitNameAttribute(@"Elrevia.Vcl.ValEdit")]
	public partial class TItemProp : System.MarshalByRefObject, System.IDisposable, Elrevia.Vcl.__neb70b04d85fa9a24b0641a1a
	{
		/// <summary>
		/// Creates the list lazily and hooks its OnChange to PickListChange, so later edits to the
		/// list can adjust EditStyle; every later call returns the same instance.
		/// </summary>
		internal TStrings GetPickList()
		{
			TStrings result  = default(TStrings);
			if (FPickList == null) 
			{
				this.FPickList = new TStringList();
				((TStringList)(this.FPickList)).OnChange = this.PickListChange;
			}
			result = this.FPickList;
			return result;
		}

		/// <summary>
		/// Goes through the EditStyle property, so a switch also runs UpdateEdit. For example,
		/// esSimple with a first item added (Count 1) becomes esPickList, and clearing that list
		/// (Count 0) returns it to esSimple. Any other style is left untouched.
		/// </summary>
		internal void PickListChange(System.Object Sender)
		{
			if ((this.EditStyle == Elrevia.Vcl.TEditStyle.esSimple) && (this.PickList.Count > 0)) 
			{
				this.EditStyle = Elrevia.Vcl.TEditStyle.esPickList;
			}
			else if ((this.EditStyle == Elrevia.Vcl.TEditStyle.esPickList) && (this.PickList.Count == 0)) 
			{
				this.EditStyle = Elrevia.Vcl.TEditStyle.esSimple;
			}
		}

		/// <summary>
		/// SetEditMask, SetMaxLength, SetReadOnly and SetEditStyle all follow one pattern: store
		/// the field first, then refresh, so the open editor sees the new value.
		/// </summary>
		internal void SetEditMask(string Value)
		{
			this.FEditMask = Value;
			this.UpdateEdit();
		}

		internal void SetMaxLength(int Value)
		{
			this.FMaxLength = Value;
			this.UpdateEdit();
		}

		internal void SetReadOnly(bool Value)
		{
			this.FReadOnly = Value;
			this.UpdateEdit();
		}

		internal void SetEditStyle(TEditStyle Value)
		{
			this.FEditStyle = Value;
			this.UpdateEdit();
		}

		/// <summary>
		/// Copies the contents into the owned list with Assign instead of keeping the caller's
		/// reference, so the OnChange hook stays attached.
		/// </summary>
		internal void SetPickList(TStrings Value)
		{
			this.GetPickList().Assign(Value);
			this.UpdateEdit();
		}

		/// <summary>
		/// Unlike the other setters, this one does not call UpdateEdit.
		/// </summary>
		internal void SetKeyDesc(string Value)
		{
			this.FKeyDesc = Value;
		}

		/// <summary>
		/// When copying into another TItemProp, the values go through the target's properties, so
		/// its setters and UpdateEdit run. The pick list's contents are copied rather than shared.
		/// Any other destination falls back to the persistent helper.
		/// </summary>
		protected internal virtual void AssignTo(System.MarshalByRefObject Dest)
		{
			if (Dest is TItemProp) 
			{
				TItemProp Souce  = (TItemProp)Dest;
				Souce.EditMask = this.EditMask;
				Souce.EditStyle = this.EditStyle;
				Souce.PickList.Assign(this.PickList);
				Souce.MaxLength = this.MaxLength;
				Souce.ReadOnly = this.ReadOnly;
				Souce.KeyDesc = this.KeyDesc;
			}
			else 
			{
				TPersistentHelper.AssignTo(this, Dest);
			}
		}

		void __neb70b04d85fa9a24b0641a1a.AssignTo(System.MarshalByRefObject Dest)
		{
			this.AssignTo(Dest);
		}

		/// <summary>
		/// All three checks must hold: an editor is attached, it is in edit mode, and its strings
		/// have no pending BeginUpdate. Otherwise the refresh is skipped.
		/// </summary>
		protected internal void UpdateEdit()
		{
			if (((this.FEditor != null) && this.FEditor.EditorMode) && (this.FEditor.FStrings.UpdateCount == 0)) 
			{
				this.FEditor.InvalidateEditor();
			}
		}

		/// <summary>
		/// Runs the persistent base setup before storing the editor that UpdateEdit later checks.
		/// </summary>
		public TItemProp(TValueListEditor AEditor)
		{
			Elrevia.Delphi.TPersistentHelper.Create(this);
			FEditor = AEditor;
		}

		/// <summary>
		/// Disposed_ makes a second call a no-op. Only the pick list is freed, because the editor
		/// is not owned by this object.
		/// </summary>
		public virtual void Dispose()
		{
			if (!this.Disposed_) 
			{
				if (FPickList != null) 
				{
					System.Object __temp = FPickList;
					Elrevia.Vcl.Units.SysUtils.FreeAndNil(ref __temp);
					this.FPickList = __temp as TStrings;
				}
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Reads the field directly, so asking does not create an empty list the way the PickList
		/// getter would.
		/// </summary>
		public bool HasPickList()
		{
			bool result  = default(bool);

			result = (this.FPickList != null) && (this.FPickList.Count > 0);
			return result;
		}

		[System.ComponentModel.Browsable(true)]
		public string EditMask
		{
			get
			{
				string result  = default(string);
				result = this.FEditMask;
				return result;
			}

			set
			{
				SetEditMask(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TEditStyle EditStyle
		{
			get
			{
				Elrevia.Vcl.TEditStyle result  = default(Elrevia.Vcl.TEditStyle);
				result = this.FEditStyle;
				return result;
			}

			set
			{
				SetEditStyle(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public string KeyDesc
		{
			get
			{
				string result  = default(string);
				result = this.FKeyDesc;
				return result;
			}

			set
			{
				SetKeyDesc(value);
			}
		}

		/// <summary>
		/// Reading this property creates the list on first access.
		/// </summary>
		[System.ComponentModel.Browsable(true)]
		public Elrevia.Vcl.TStrings PickList
		{
			get
			{
				Elrevia.Vcl.TStrings result  = default(Elrevia.Vcl.TStrings);
				result = this.GetPickList();
				return result;
			}

			set
			{
				SetPickList(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public int MaxLength
		{
			get
			{
				int result  = default(int);
				result = this.FMaxLength;
				return result;
			}

			set
			{
				SetMaxLength(value);
			}
		}

		[System.ComponentModel.Browsable(true)]
		public bool ReadOnly
		{
			get
			{
				bool result  = default(bool);
				result = this.FReadOnly;
				return result;
			}

			set
			{
				SetReadOnly(value);
			}
		}

		/// <summary>
		/// These persistence members delegate to TPersistentHelper. The explicit interface versions
		/// forward to the virtual ones, so overrides in subclasses are honoured.
		/// </summary>
		protected internal virtual void DefineProperties(TFiler Filer)
		{
			TPersistentHelper.DefineProperties(this, Filer);
		}

		void __neb70b04d85fa9a24b0641a1a.DefineProperties(TFiler Filer)
		{
			this.DefineProperties(Filer);
		}

		protected internal virtual System.MarshalByRefObject GetOwner()
		{
			System.MarshalByRefObject result  = default(System.MarshalByRefObject);
			result = TPersistentHelper.GetOwner(this);
			return result;
		}

		System.MarshalByRefObject __neb70b04d85fa9a24b0641a1a.GetOwner()
		{
			System.MarshalByRefObject result  = default(System.MarshalByRefObject);
			result = this.GetOwner();
			return result;
		}

		public virtual  void Assign(System.MarshalByRefObject Source)
		{
			TPersistentHelper.Assign(this, Source);
		}

		public virtual  string GetNamePath()
		{
			string result  = default(string);
			result = TPersistentHelper.GetNamePath(this);
			return result;
		}

		public virtual  IDesignerNotify GetRootDesigner()
		{
			IDesignerNotify result  = default(IDesignerNotify);
			result = TPersistentHelper.GetRootDesigner(this);
			return result;
		}

		/// <summary>
		/// Forces the ValEdit unit's class constructor to run before TItemProp is used.
		/// </summary>
		static TItemProp()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ValEdit).TypeHandle);
		}

		/// <summary>
		/// Class reference for TItemProp. Its virtual factory method builds a TItemProp for a given
		/// editor.
		/// </summary>
		[System.CLSCompliant(false)]
		[System.Runtime.InteropServices.ComVisible(false)]
		public class __Class : Elrevia.Delphi.ClassReference
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TItemProp).TypeHandle;
			}

			static __Class()
			{
				bhu = new __Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TItemProp).TypeHandle);
			}

			public virtual System.Object __n44d8890f883820620ec58307(Elrevia.Vcl.TValueListEditor AEditor)
			{
				System.Object Result  = default(System.Object);
				Result = new TItemProp(AEditor);
				return Result;
			}
		};

		/// <summary>
		/// Free, ClassType and the static class-level methods below forward to TObjectHelper. The
		/// static ones take the class reference as Self.
		/// </summary>
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return:Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			Elrevia.Delphi.ClassReference result  = default(Elrevia.Delphi.ClassReference);
			result = TObjectHelper.ClassType(this);
			return result;
		}

		[TMethodAttribute(4u)]
		public static string ClassName(__Class Self)
		{
			string result  = default(string);
			result = TObjectHelper.ClassName(Self);
			return result;
		}

		[TMethodAttribute(4u)]
		public static bool ClassNameIs(__Class Self, [In] string Name)
		{
			bool result  = default(bool);
			result = Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
			return result;
		}

		[TMethodAttribute(4u)]
		[return:Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(__Class Self)
		{
			Elrevia.Delphi.ClassReference result  = default(Elrevia.Delphi.ClassReference);
			result = TObjectHelper.ClassParent(Self);
			return result;
		}

		[TMethodAttribute(4u)]
		public static Type ClassInfo(__Class Self)
		{
			Type result  = default(Type);
			result = Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
			return result;
		}

		[TMethodAttribute(4u)]
		public static bool InheritsFrom(__Class Self, Elrevia.Delphi.ClassReference AClass)
		{
			bool result  = default(bool);
			result = Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, ((Elrevia.Delphi.ClassReference)(AClass)));
			return result;
		}

		[TMethodAttribute(4u)]
		public static System.Reflection.MemberInfo MethodAddress(__Class Self, [In] string AName)
		{
			System.Reflection.MemberInfo result;
			result = TObjectHelper.MethodAddress(Self, AName);
			return result;
		}

		// Summary:
		// Returns the name of a method based on its code address for the specified class.
		[TMethodAttribute(4u)]
		public static string MethodName(__Class Self, System.Reflection.MemberInfo ACode)
		{
			string result;
			result = TObjectHelper.MethodName(Self, ACode);
			return result;
		}

		/// <summary>
		/// Instance-level reflection and message dispatch are delegated to TObjectHelper as well.
		/// </summary>
		public object FieldAddress([In] string AName)
		{
			object result;
			result = Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
			return result;
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
	};

internal partial class TGlyphList : TImageList
{
		/// <summary>
		/// Reuses the lowest free slot when one exists. With bits [true,false,true], OpenBit gives
		/// 1 and slot 1 is reused. With [true,true,true], OpenBit gives 3, which is not below Size,
		/// so a blank image is appended, its returned index 3 is taken, and Size becomes 4.
		/// </summary>
		internal int AllocateIndex()
		{
			int I  = default(int);
			I = Used.OpenBit();
			if (I >= Used.Size) 
			{
				I = ((int)(Add(null, null)));
				Used.Size = I + 1;
			}
			Used[I] = true;
			return I;
		}

		/// <summary>
		/// Starts with an empty bit set, so the first AllocateIndex appends to the list.
		/// </summary>
		[TIdentifierAttribute(@"CreateSize")]
		public TGlyphList(int AWidth, int AHeight, [In, DefaultParameterValue(0)] Elrevia.Vcl.TCustomImageList.afd ADrawingStyle):base(AWidth, AHeight, (TCustomImageList.aef)(0))
		{
			Used = new Elrevia.Vcl.Units.Classes.TBits();
		}

		/// <summary>
		/// Frees the slot bit set before the base image list is disposed.
		/// </summary>
		public override void Dispose()
		{
			if (!this.Disposed_) 
			{
				Used.Free();
				base.Dispose();
				this.Disposed_ = true;
			}
		}

		/// <summary>
		/// Reserves a slot, then overwrites that slot's image with ReplaceMasked, so a reused index
		/// gets the new glyph. The live count goes up by one.
		/// </summary>
		public int AddMasked(Elrevia.Vcl.TBitmap Image, Elrevia.Vcl.TColor MaskColor)
		{
			int result  = default(int);
			result = this.AllocateIndex();
			this.ReplaceMasked(result, Image, MaskColor);
			++FCount;
			return result;
		}

		/// <summary>
		/// Only marks the slot free; the image stays in the list until AllocateIndex hands the slot
		/// out again. Deleting an already free index changes nothing, so the count is not
		/// decremented twice.
		/// </summary>
		public void Delete(int Index)
		{
			if (Used[Index]) 
			{
				--FCount;
				Used[Index] = false;
			}
		}

		/// <summary>
		/// Counts live glyphs (additions minus deletions of used slots), not the number of images
		/// held by the underlying list.
		/// </summary>
		[System.ComponentModel.Browsable(false)]
		public int Count
		{
			get
			{
				int result  = default(int);
				result = this.FCount;
				return result;
			}
		}

		/// <summary>
		/// Forces the Buttons unit's class constructor to run before TGlyphList is used.
		/// </summary>
		static TGlyphList()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
		}

		public TGlyphList(System.ComponentModel.Component AOwner) : base(AOwner)
		{
		}

		/// <summary>
		/// Class reference for TGlyphList, with its parent set to the image list's class reference.
		/// Its factory methods call the matching TGlyphList constructors.
		/// </summary>
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public class __Class : TImageList.pd
		{
			public __Class()
			{
				FInstanceTypeHandle = typeof(TGlyphList).TypeHandle;
				this.FClassParent = TImageList.pd.awe;
			}

			static __Class()
			{
				bhw = new __Class();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TGlyphList).TypeHandle);
			}

			public virtual System.Object __nac2c6e581de7d46666fbfc87(int AWidth, int AHeight, [In, DefaultParameterValue(0)] Elrevia.Vcl.TCustomImageList.afd ADrawingStyle)
			{
				System.Object Result  = default(System.Object);
				Result = new TGlyphList(AWidth, AHeight, ADrawingStyle);
				return Result;
			}

			public override System.Object __n44d8890f883820620ec58307(System.ComponentModel.Component AOwner)
			{
				System.Object Result  = default(System.Object);
				Result = new TGlyphList(AOwner);
				return Result;
			}
		};
	};
}

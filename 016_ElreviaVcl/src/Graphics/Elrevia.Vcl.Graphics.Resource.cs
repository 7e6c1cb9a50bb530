/*
 * Defines TResData, the base for value-like descriptions of GDI resources, and TFontData, its font
 * form. Each subclass stores its own handle field and exposes it through GetHandle and
 * ClearHandle, which the base class uses for Handle, Clone and Dispose. Equality and hashing in
 * TFontData look only at the descriptive fields and never at the handle, so two descriptions with
 * different handles compare equal.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using Math=System.Math;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Graphics
{
	public abstract partial class TResData : IDisposable
	{
		protected internal bool Disposed_;
		protected internal abstract int GetHandle();

		protected internal abstract void ClearHandle();
		/// <summary>
		/// Deletes whatever handle GetHandle reports, then marks the instance disposed so a second
		/// call does nothing.
		/// </summary>
		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				Elrevia.Vcl.Windows.Unit.DeleteObject((uint)Handle);
				GC.SuppressFinalize(this);
				Disposed_ = true;
			}
		}

		/// <summary>
		/// MemberwiseClone copies every field including the handle, so ClearHandle zeroes it in the
		/// copy; the clone carries the same description but not the original's GDI object.
		/// </summary>
		public TResData Clone()
		{
			TResData clone = (TResData)(MemberwiseClone());
			clone.ClearHandle();
			return clone;
		}

		[Browsable(false)]
		public int Handle
		{
			get
			{
				return GetHandle();
			}
		}
		public void Free()
		{
			TObjectHelper.Free(this);
		}

		[return: TAliasType(typeof (TClass))]
		public TClassRef ClassType()
		{
			return TObjectHelper.ClassType(this);
		}

		public static string ClassName(MetaClass Self)
		{
			return TObjectHelper.ClassName((TClassRef)Self);
		}

		public static bool ClassNameIs(MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClassRef)Self, Name);
		}

		[return: TAliasType(typeof (TClass))]
		public static TClassRef ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClassRef)Self);
		}

		public static Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClassRef)Self);
		}

		public static bool InheritsFrom(MetaClass Self, TClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((TClassRef)Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClassRef)Self, AName);
		}

		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClassRef)Self, ACode);
		}
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		static TResData()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TResData()
		{
		}
	}

	public class TFontData : TResData
	{
		public uint FontHandle;

		public int Height;

		public int Orientation;

		public TFontPitch Pitch;

		public TFontStyles Style;

		public TFontCharset Charset;

		public string Name;

		protected internal override void ClearHandle()
		{
			FontHandle = 0u;
		}

		protected internal override int GetHandle()
		{
			return (int)(this.FontHandle);
		}

		/// <summary>
		/// Hides the base Clone to return the typed copy; the cast succeeds because MemberwiseClone
		/// keeps the runtime type.
		/// </summary>
		public TFontData Clone()
		{
			return (TFontData)((TResData)(base.Clone()));
		}

		public override int GetHashCode()
		{
			// Each small field is shifted by a different amount, 0 to 4 bits, before the XOR; for
			// example Height 12 with Pitch, Style, Charset and Orientation all 0 gives 12 XOR the
			// name's hash.
			return Height ^ ((sbyte)((byte)Pitch) << 1) ^ ((byte)Style << 2) ^ ((byte)Charset << 3) ^ Orientation << 4 ^ Name.GetHashCode();
		}

		public override bool Equals(object Value)
		{
			// Any object that is not a TFontData, including null, is unequal.
			if (Value is TFontData)
			{
				TFontData other = Value as TFontData;
				// Name is compared through CompareStrings.
				return ! (Height != other.Height || Pitch != other.Pitch || Style != other.Style || Charset != other.Charset || Elrevia.Delphi.Units.System.CompareStrings(Name, other.Name) != 0 || Orientation != other.Orientation);
			}
			return false;
		}

		static TFontData()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}

		public TFontData()
		{
		}
	}
}

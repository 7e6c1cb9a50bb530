/*
 * Pairs a line of text with an associated object as one sparse-list entry, and forwards
 * Delphi-style object services to TObjectHelper.
 */
using System;
using Elrevia.Delphi.System;
using Elrevia.Delphi;
using Elrevia.Vcl;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl
{
	using Elrevia.Vcl.Units;
	internal class StringItem
	{
		/// <summary>
		/// Object attached to the line. StringSparseList keeps an entry when this is set, even if
		/// FString is empty, and replaces the entry rather than editing it when the text changes.
		/// </summary>
		public Object FObject;
		
		/// <summary>
		/// Text of the line; StringSparseList.StoreItem streams only this field, so FObject is not
		/// persisted.
		/// </summary>
		public String FString;
		
		/// <summary>
		/// Releases the instance through TObjectHelper, as StringSparseList does via
		/// Grids.DisposeStrItem.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		public TTypeInfo ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static String ClassName(TTypeInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static Boolean ClassNameIs(TTypeInfo Self, [In] String Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static TTypeInfo ClassParent(TTypeInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static Type ClassInfo(TTypeInfo Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static Boolean InheritsFrom(TTypeInfo Self, TTypeInfo AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static System.Reflection.MemberInfo MethodAddress(TTypeInfo Self, [In] String AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		}
		
		[Elrevia.Delphi.TMethod(VirtualKind.isStatic)]
		public new static String MethodName(TTypeInfo Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		}
		
		public new Object FieldAddress([In] String AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		}
		
		public new void Dispatch(ref Object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		}
		
		static StringItem()
		{
			// Ensures the Grids unit's static initialization runs before this type is first used,
			// since Grids creates and disposes these items.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Grids).TypeHandle);
		}
		
		public StringItem() : base()
		{
		}
	}
}

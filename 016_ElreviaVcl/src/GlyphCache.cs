/*
 * Shares jo instances by size. GetList returns the held list whose Width and Height match, or
 * creates one and adds it to GlyphLists. ReturnList removes and frees a list only once its Count
 * is zero. Empty tells whether any lists remain, and the other members forward object services to
 * TObjectHelper.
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
	internal class GlyphCache : IDisposable
	{
		/// <summary>
		/// Holds every jo created by GetList that ReturnList has not yet removed; GetList searches
		/// it in a linear scan by size.
		/// </summary>
		internal TList GlyphLists;
		
		protected internal bool Disposed_;
		
		public GlyphCache() : base()
		{
			GlyphLists = new TList();
		}
		
		public virtual void Dispose()
		{
			// Once Disposed_ is set, repeat calls do nothing, so GlyphLists is freed only once.
			if (!Disposed_)
			{
				GlyphLists.Free();
				Disposed_ = true;
			}
		}
		
		public jo GetList(Int32 AWidth, Int32 AHeight)
		{
			jo list;
			// Searches newest first. A list is only created when no size matches, so GetList never
			// creates two lists of the same size.
			Int32 index = GlyphLists.Count - 1;
			while (index >= 0)
			{
				list = GlyphLists.get_Items(index) as jo;
				if (AWidth == list.Width && AHeight == list.Height)
				{
					return list;
				}
				index--;
			}
			// No match: a new list of the requested size is created and kept for later requests of
			// that size.
			list = new jo(AWidth, AHeight, jo.afd.aft);
			GlyphLists.Add(list);
			return list;
		}
		
		public void ReturnList(jo List)
		{
			// A null or non-empty list stays cached. An empty one is removed and freed, so the
			// caller's reference must not be used afterwards.
			if (List != null && List.Count == 0)
			{
				GlyphLists.Remove(List);
				List.Free();
			}
		}
		
		public Boolean Empty()
		{
			Boolean result = GlyphLists.Count == 0;
			return result;
		}
		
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
		
		static GlyphCache()
		{
			// Runs the Buttons unit's static constructor first, so that unit's initialization is
			// done before this class is used.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.Buttons).TypeHandle);
		}
	}
}

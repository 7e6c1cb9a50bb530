/*
 * Keeps a pool of TGlyphList objects keyed by width and height, so callers asking for the same
 * size share one list. GetList searches the pool and creates and adds a new list when no size
 * matches; ReturnList takes a list back out and frees it only once it holds no entries, and Empty
 * reports whether the pool has run dry. Dispose frees the backing TList once, guarded by
 * Disposed_. The remaining members forward to TObjectHelper, and the static constructor first runs
 * the class constructor of the unit's Unit type.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Buttons
{
	internal partial class TGlyphCache: System.IDisposable
	{
		/// <summary>
		/// Pool of TGlyphList instances; at most one is added per requested width and height pair,
		/// since GetList only adds after finding no match.
		/// </summary>
		internal Elrevia.Vcl.Classes.TList FGlyphLists;
		
		/// <summary>
		/// Set by the first Dispose call so that later calls do not free FGlyphLists again.
		/// </summary>
		protected internal bool Disposed_;
		
		public TGlyphCache()
		{
			this.FGlyphLists = new Elrevia.Vcl.Classes.TList();
		}

		public virtual void Dispose()
		{
			if (!this.Disposed_) {
				this.FGlyphLists.Free();
				this.Disposed_ = true;
			}
		}

		public TGlyphList GetList(int AWidth, int AHeight)
		{
			TGlyphList list;
			// Scans from the newest entry down and returns the first list whose width and height
			// both equal the request, e.g. a request for 16 by 16 reuses any 16 by 16 list already
			// pooled.
			for (int i = this.FGlyphLists.Count - 1; i >= 0; i--)
			{
				list = this.FGlyphLists[i] as TGlyphList;
				if (AWidth == list.Width && AHeight == list.Height)
					return list;
			}
			// No match: the new list uses the default image type and stays pooled for later
			// requests of this size.
			list = new TGlyphList(AWidth, AHeight, default(Elrevia.Vcl.ImgList.TImageType));
			this.FGlyphLists.Add((object)list);
			return list;
		}

		public void ReturnList(Elrevia.Vcl.Buttons.TGlyphList List)
		{
			// A null argument or a list that still holds entries is left alone, so a list shared
			// by other callers stays in the pool.
			if (List != null && List.Count == 0)
			{
				this.FGlyphLists.Remove((object)List);
				List.Free();
			}
		}

		public bool Empty()
		{
			return this.FGlyphLists.Count == 0;
		}

		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free((object)this);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType((object)this);
		}

		public static string ClassName(TGlyphCache.sc Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName((Elrevia.Delphi.ClassReference)Self);
		}

		public static bool ClassNameIs(TGlyphCache.sc Self, [In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs((Elrevia.Delphi.ClassReference)Self, Name);
		}

		[return: Elrevia.Delphi.TAliasTypeAttribute(typeof(Elrevia.Delphi.TClass))]
		public static Elrevia.Delphi.ClassReference ClassParent(TGlyphCache.sc Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent((Elrevia.Delphi.ClassReference)Self);
		}

		public static System.Type ClassInfo(TGlyphCache.sc Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo((Elrevia.Delphi.ClassReference)Self);
		}

		public static bool InheritsFrom(TGlyphCache.sc Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom((Elrevia.Delphi.ClassReference)Self, AClass);
		}

		public static System.Reflection.MemberInfo MethodAddress(TGlyphCache.sc Self, [In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress((Elrevia.Delphi.ClassReference)Self, AName);
		}

		public static string MethodName(TGlyphCache.sc Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName((Elrevia.Delphi.ClassReference)Self, ACode);
		}

		public object FieldAddress([In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress((object)this, AName);
		}

		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch((object)this, ref Message);
		}

		static TGlyphCache()
		{
			// Ensures the unit's static state is initialised before any TGlyphCache member runs.
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}

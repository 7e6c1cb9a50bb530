/*
 * Keeps a registry that maps numeric clipboard format codes to graphic classes, held as two
 * parallel lists where the class at index i of FClasses belongs to the format at index i of
 * FFormats. The constructor seeds three entries and Add appends a pair. FindFormat looks a code up
 * from the newest entry backward, and Remove drops every pair whose class matches a given class.
 * Every member relies on the two lists staying the same length and aligned, and Dispose frees both
 * lists once.
 */
using System;
using Elrevia.Delphi;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Graphics
{
	internal partial class TClipboardFormats : IDisposable
	{
		internal TList FClasses;

		internal TList FFormats;

		protected internal bool Disposed_;

		/// <summary>
		/// Seeds codes 3 and 14 with TMetafile and code 2 with TBitmap; later Add calls for the
		/// same code take precedence because lookups scan from the end.
		/// </summary>
		public TClipboardFormats()
		{
			FClasses = new TList();
			FFormats = new TList();
			Add(3, TMetafile.MetaClass.Instance);
			Add(14, TMetafile.MetaClass.Instance);
			Add(2, TBitmap.MetaClass.Instance);
		}

		public virtual void Dispose()
		{
			if (!Disposed_)
			{
				FClasses.Free();
				FFormats.Free();
				Disposed_ = true;
			}
		}

		public void Add(ushort Fmt, [TAliasType(typeof (TGraphicClass))] TGraphic.MetaTGraphic AClass)
		{
			int num;
			// The class goes in first, so its index num is where the matching format must land; if
			// adding the format fails, that slot is deleted again before rethrowing so the lists
			// stay aligned.
			num = FClasses.Add(AClass as object);
			try
			{
				FFormats.Add((int)Fmt);
			}
			catch (global::System.Exception e)
			{
				// Throwables that are not Exceptions arrive wrapped in RuntimeWrappedException;
				// the inner object is unwrapped before being stored as LastExceptObject.
				object exceptObject = e is global::System.Runtime.CompilerServices.RuntimeWrappedException ? ((global::System.Runtime.CompilerServices.RuntimeWrappedException)e).WrappedException : e;
				Elrevia.Delphi.Units.System.LastExceptObject = exceptObject;
				FClasses.Delete(num);
				throw;
			}
		}

		[return: TAliasType(typeof (TGraphicClass))]
		public TGraphic.MetaTGraphic FindFormat(ushort Fmt)
		{
			int num;
			// Scans from the last index down to 0 and returns the first match, so after Add(2, X)
			// on a fresh registry FindFormat(2) yields X rather than TBitmap; an unknown code or
			// an empty list returns null.
			num = FFormats.Count - 1;
			if (num >= 0)
			{
				do
				{
					if ((int)((object)FFormats[num]) == Fmt)
					{
						return Elrevia.Delphi.Units.System.AsClassRef((object)FClasses[num]) as TGraphic.MetaTGraphic;
					}
					num--;
				}
				while (num != -1);
			}
			return null;
		}

		public void Remove([TAliasType(typeof (TGraphicClass))] TGraphic.MetaTGraphic AClass)
		{
			int num;
			// Walks backward so deleting index num only shifts entries already visited; both lists
			// are deleted at the same index to keep them paired.
			num = FClasses.Count - 1;
			if (num >= 0)
			{
				do
				{
					if (TGraphic.InheritsFrom(Elrevia.Delphi.Units.System.AsClassRef((object)FClasses[num]) as TGraphic.MetaTGraphic, AClass))
					{
						FClasses.Delete(num);
						FFormats.Delete(num);
					}
					num--;
				}
				while (num != -1);
			}
		}
		/// <summary>
		/// This and the following members forward to TObjectHelper; the static ones take the class
		/// reference as Self and cast it to TClassRef.
		/// </summary>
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

		public static bool ClassNameIs(MetaClass Self, [global::System.Runtime.InteropServices.In] string Name)
		{
			return TObjectHelper.ClassNameIs((TClassRef)Self, Name);
		}

		[return: TAliasType(typeof (TClass))]
		public static TClassRef ClassParent(MetaClass Self)
		{
			return TObjectHelper.ClassParent((TClassRef)Self);
		}

		public static global::System.Type ClassInfo(MetaClass Self)
		{
			return TObjectHelper.ClassInfo((TClassRef)Self);
		}

		public static bool InheritsFrom(MetaClass Self, TClassRef AClass)
		{
			return TObjectHelper.InheritsFrom((TClassRef)Self, AClass);
		}

		public static global::System.Reflection.MemberInfo MethodAddress(MetaClass Self, [global::System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.MethodAddress((TClassRef)Self, AName);
		}

		public static string MethodName(MetaClass Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName((TClassRef)Self, ACode);
		}
		public object FieldAddress([global::System.Runtime.InteropServices.In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}

		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}

		/// <summary>
		/// Forces Unit's static initializer to run before this class is first used.
		/// </summary>
		static TClipboardFormats()
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
		}
	}
}

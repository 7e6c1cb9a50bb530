/*
 * Serves the captions of a TComboExItems collection through the COM IEnumString interface. A
 * single cursor, FCurrentIndex, is shared by Next, Skip and Reset. The collection is read live on
 * every call, not copied, so later changes to the items show up. Each explicit interface member
 * forwards to the matching protected method. The TObjectHelper wrappers give the class the usual
 * object methods.
 */
namespace Elrevia.Vcl
{
	using System;
	using System.Runtime;
	using System.Runtime.InteropServices;
	using Elrevia.Delphi;
	using Elrevia.Vcl;

	internal partial class TComboExEnumString : IEnumString
	{
		[System.Runtime.InteropServices.ComVisible(false), System.CLSCompliant(false)]
		public partial class MetaClass : Elrevia.Delphi.ClassReference
		{
			public MetaClass()
			{
				this.FInstanceTypeHandle = typeof(TComboExEnumString).TypeHandle;
			}
			
			
			/// <summary>
			/// Builds the single instance kept in bbl and runs the class's static constructor.
			/// </summary>
			static MetaClass()
			{
				bbl = new TComboExEnumString.MetaClass();
				System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(TComboExEnumString).TypeHandle);
			}
			
			public virtual object __n44d8890f883820620ec58307(TComboExItems Items)
			{
				object Result = new TComboExEnumString(Items);
				return Result;
			}
		} // class MetaClass

		[return: HRESULT]
		protected internal int Clone(out IEnumString enm)
		{
			// The copy reads the same collection and starts at this cursor's position, then moves
			// independently. Returns 0, S_OK.
			TComboExEnumString Copy = new TComboExEnumString(this.FItems);
			enm = Copy;
			Copy.FCurrentIndex = this.FCurrentIndex;
			int Result = 0;
			return Result;
		}
		
		int IEnumString.Clone(out IEnumString enm)
		{
			return this.Clone(out enm);
		} // IEnumString.Clone

		[return: HRESULT]
		protected internal int Next(int celt, [System.Runtime.InteropServices.Out, System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.LPArray, ArraySubType = System.Runtime.InteropServices.UnmanagedType.LPWStr, SizeParamIndex = 0)] string[] rgelt, out int pceltFetched)
		{
			// Fills rgelt with up to celt captions from the cursor onward and advances the cursor;
			// rgelt must hold at least celt entries. Returns 0 (S_OK) when all were fetched and 1
			// (S_FALSE) when the items ran out. For example, with five captions and the cursor at
			// 3, Next(4) fetches two, leaves the cursor at 5 and returns 1.
			int Fetched = 0;
			int Count = this.GetCount();
			while (Fetched < celt && this.FCurrentIndex < Count)
			{
				rgelt[Fetched] = this.GetString(this.FCurrentIndex);
				Fetched++;
				this.FCurrentIndex++;
			}
			pceltFetched = Fetched;
			int Result = ((Fetched == celt) ? 0 : 1);
			return Result;
		}
		
		int IEnumString.Next(int celt, string[] rgelt, out int pceltFetched)
		{
			return this.Next(celt, rgelt, out pceltFetched);
		} // IEnumString.Next

		[return: HRESULT]
		protected internal int Reset()
		{
			this.FCurrentIndex = 0;
			int Result = 0;
			return Result;
		}
		
		int IEnumString.Reset()
		{
			return this.Reset();
		} // IEnumString.Reset

		[return: HRESULT]
		protected internal int Skip(int celt)
		{
			// If the cursor lands before the end, the result is 0; otherwise the cursor returns to
			// 0 and the result is 1. For example, with five captions and the cursor at 3, Skip(1)
			// gives cursor 4 and result 0. Skip(2) reaches 5, so the cursor becomes 0 and 1 is
			// returned.
			int Count = this.GetCount();
			this.FCurrentIndex += celt;
			int Result;
			if (this.FCurrentIndex < Count)
			{
				Result = 0;
			}
			else
			{
				this.FCurrentIndex = 0;
				Result = 1;
			}
			return Result;
		}
		
		int IEnumString.Skip(int celt)
		{
			return this.Skip(celt);
		} // IEnumString.Skip

		protected internal string GetString(int Index)
		{
			// Index must lie within the collection; the caption is read at call time.
			string Result = this.FItems[Index].Caption;
			return Result;
		}

		protected internal int GetCount()
		{
			int Result = this.FItems.Count;
			return Result;
		}

		/// <summary>
		/// Keeps a reference to Items; the cursor starts at 0.
		/// </summary>
		public TComboExEnumString(TComboExItems Items)
		{
			this.FItems = Items;
		}
		
		/// <summary>
		/// Free and the members below forward to TObjectHelper.
		/// </summary>
		public void Free()
		{
			Elrevia.Delphi.TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public Elrevia.Delphi.ClassReference ClassType()
		{
			return Elrevia.Delphi.TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TComboExEnumString.MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassName(Self);
		} // ClassName
		
		[TMethod(4u)]
		public static bool ClassNameIs(TComboExEnumString.MetaClass Self, [System.Runtime.InteropServices.In] string Name)
		{
			return Elrevia.Delphi.TObjectHelper.ClassNameIs(Self, Name);
		} // ClassNameIs
		
		[TMethod(4u)]
		[return: TAliasType(typeof(Elrevia.Delphi.ClassReference))]
		public static Elrevia.Delphi.ClassReference ClassParent(TComboExEnumString.MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassParent(Self);
		} // ClassParent
		
		[TMethod(4u)]
		public static System.Type ClassInfo(TComboExEnumString.MetaClass Self)
		{
			return Elrevia.Delphi.TObjectHelper.ClassInfo(Self);
		} // ClassInfo
		
		[TMethod(4u)]
		public static bool InheritsFrom(TComboExEnumString.MetaClass Self, Elrevia.Delphi.ClassReference AClass)
		{
			return Elrevia.Delphi.TObjectHelper.InheritsFrom(Self, AClass);
		} // InheritsFrom
		
		[TMethod(4u)]
		public static System.Reflection.MemberInfo MethodAddress(TComboExEnumString.MetaClass Self, [System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.MethodAddress(Self, AName);
		} // MethodAddress
		
		[TMethod(4u)]
		public static string MethodName(TComboExEnumString.MetaClass Self, System.Reflection.MemberInfo ACode)
		{
			return Elrevia.Delphi.TObjectHelper.MethodName(Self, ACode);
		} // MethodName
		
		public object FieldAddress([System.Runtime.InteropServices.In] string AName)
		{
			return Elrevia.Delphi.TObjectHelper.FieldAddress(this, AName);
		} // FieldAddress
		
		public void Dispatch(ref object Message)
		{
			Elrevia.Delphi.TObjectHelper.Dispatch(this, ref Message);
		} // Dispatch
		
		static TComboExEnumString()
		{
			System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.ComCtrls).TypeHandle);
		}
	} // class TComboExEnumString

}

/*
 * Walks the TJSONPair entries of an ArrayList in order, using a cursor that starts before the
 * first item. MoveNext advances the cursor while items remain, and Current reads the item under
 * it. The list is held by reference and Count is read on each step, so items added during the walk
 * are seen.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi.Units;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Vcl.Units;
using ZaldeTix.Units;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXJSON")]
	public partial class TJSONPairEnumerator
	{
		internal int FIndex;
		
		internal ArrayList FDBXArrayList;
		
		public TJSONPairEnumerator(ArrayList ADBXArrayList) : base()
		{
			// A cursor of -1 means no item yet; reading Current before MoveNext indexes -1 and the
			// ArrayList throws.
			this.FIndex = -1;
			this.FDBXArrayList = ADBXArrayList;
		}
		
		public TJSONPair GetCurrent()
		{
			TJSONPair Result = default(TJSONPair);
			TJSONPair Result1;
			// The as cast gives null for an entry that is not a TJSONPair instead of throwing.
			Result1 = this.FDBXArrayList[this.FIndex] as TJSONPair;
			Result = Result1;
			return Result;
		}
		
		public bool MoveNext()
		{
			bool Result = default(bool);
			bool Result1;
			// With two items the cursor goes from -1 to 0 and from 0 to 1, then 1 < 1 fails. An
			// empty list returns false at once because -1 < -1 fails. At the end the cursor stays
			// on the last item.
			Result1 = this.FIndex < this.FDBXArrayList.Count - 1;
			if (Result1)
			{
				this.FIndex++;
			}
			Result = Result1;
			return Result;
		}
		
		[Browsable(false)]
		public TJSONPair Current
		{
			get
			{
				TJSONPair Result = default(TJSONPair);
				TJSONPair Result1;
				Result1 = this.GetCurrent();
				Result = Result1;
				return Result;
			}
		}
		
		public void Free()
		{
			// The object-style members forward unchanged to TObjectHelper.
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4)]
		public static string ClassName(cz Self)
		{
			return TObjectHelper.ClassName(Self);
		}
		
		[TMethod(4)]
		public static bool ClassNameIs(cz Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs(Self, Name);
		}
		
		[TMethod(4)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(cz Self)
		{
			return TObjectHelper.ClassParent(Self);
		}
		
		[TMethod(4)]
		public static global::System.Type ClassInfo(cz Self)
		{
			return TObjectHelper.ClassInfo(Self);
		}
		
		[TMethod(4)]
		public static bool InheritsFrom(cz Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom(Self, AClass);
		}
		
		[TMethod(4)]
		public static global::System.Reflection.MemberInfo MethodAddress(cz Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress(Self, AName);
		}
		
		[TMethod(4)]
		public static string MethodName(cz Self, global::System.Reflection.MemberInfo ACode)
		{
			return TObjectHelper.MethodName(Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
		
		static TJSONPairEnumerator()
		{
			// Makes the DBXJSON static constructor run first.
			global::System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(DBXJSON).TypeHandle);
		}
	}
}

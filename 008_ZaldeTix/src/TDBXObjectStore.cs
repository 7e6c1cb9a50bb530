/*
 * Stores objects in a Hashtable under string names, using a comparer that defers to each key's own
 * Equals and GetHashCode. The string-typed indexer sends reads and writes through
 * GetObjectFromName and SetObjectByName, which call the base object-keyed indexer.
 * TDBXObjectComparer is that comparer and also carries the usual TObjectHelper forwarding members.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace ZaldeTix
{
	[TUnitName("ZaldeTix.DBXPlatformUtil")]
	public class TDBXObjectStore : System.Collections.Hashtable
	{
		internal object GetObjectFromName([In] string Name)
		{
			// The cast to object selects Hashtable's own indexer and not the string indexer below,
			// which would call back here without end. A missing name yields null, and a null name
			// throws ArgumentNullException.
			object Result = this[(object)Name];
			return Result;
		}
		
		internal void SetObjectByName([In] string Name, [In] object Value)
		{
			// Adds the name or replaces its current value; a null value is stored, so a stored
			// null and a missing name both read back as null.
			this[(object)Name] = Value;
		}
		
		/// <summary>
		/// String keys therefore compare through String.Equals, which is ordinal and
		/// case-sensitive, so "Name" and "name" are separate entries.
		/// </summary>
		public TDBXObjectStore() : base(new TDBXObjectComparer())
		{
		}
		
		/// <summary>
		/// IndexerName gives this overload the name Objects for languages that see indexers as
		/// named properties; a string argument selects it, and any other key type reaches the base
		/// indexer.
		/// </summary>
		[Browsable(false)]
        [System.Runtime.CompilerServices.IndexerName("Objects")]
        public object this[[In] string Name]
        {
        	get
			{
				object Result = this.GetObjectFromName(Name);
				return Result;
			}
        
			[param: In]
			set
			{
				this.SetObjectByName(Name, value);
			}
        }
	}

	internal partial class TDBXObjectComparer : System.Collections.IEqualityComparer
	{
		public bool Equals(object X, object Y)
		{
			// Defers to the first key's own Equals, so equality is whatever the key type defines.
			bool Result = X.Equals(Y);
			return Result;
		}

		public int GetHashCode(object Obj)
		{
			// Agrees with Equals because both defer to the key's own methods, so keys that are
			// equal hash the same.
			int Result = Obj.GetHashCode();
			return Result;
		}
		
		public void Free()
		{
			TObjectHelper.Free(this);
		}
		
		[return: TAliasType(typeof(ClassReference))]
		public ClassReference ClassType()
		{
			return TObjectHelper.ClassType(this);
		}
		
		[TMethod(4u)]
		public static string ClassName(TDBXObjectComparer.MetaClass Self)
		{
			return TObjectHelper.ClassName((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool ClassNameIs(TDBXObjectComparer.MetaClass Self, [In] string Name)
		{
			return TObjectHelper.ClassNameIs((ClassReference)Self, Name);
		}
		
		[TMethod(4u)]
		[return: TAliasType(typeof(ClassReference))]
		public static ClassReference ClassParent(TDBXObjectComparer.MetaClass Self)
		{
			return TObjectHelper.ClassParent((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static Type ClassInfo(TDBXObjectComparer.MetaClass Self)
		{
			return TObjectHelper.ClassInfo((ClassReference)Self);
		}
		
		[TMethod(4u)]
		public static bool InheritsFrom(TDBXObjectComparer.MetaClass Self, ClassReference AClass)
		{
			return TObjectHelper.InheritsFrom((ClassReference)Self, AClass);
		}
		
		[TMethod(4u)]
		public static MemberInfo MethodAddress(TDBXObjectComparer.MetaClass Self, [In] string AName)
		{
			return TObjectHelper.MethodAddress((ClassReference)Self, AName);
		}
		
		[TMethod(4u)]
		public static string MethodName(TDBXObjectComparer.MetaClass Self, MemberInfo ACode)
		{
			return TObjectHelper.MethodName((ClassReference)Self, ACode);
		}
		
		public object FieldAddress([In] string AName)
		{
			return TObjectHelper.FieldAddress(this, AName);
		}
		
		public void Dispatch(ref object Message)
		{
			TObjectHelper.Dispatch(this, ref Message);
		}
	}
}

/*
 * Holds SciObjects in a list that subclasses fill through the myList field, and forwards size,
 * clear, contains, indexOf and isEmpty to it. It also formats elements for diagnostic tracing.
 */
using System;
using com.ms.vjsharp.cor;
using com.elrevia.tg.sci;
using com.elrevia.refactoring.plugins.diagnostic;
using com.elrevia.refactoring.diagnostic;
using java.lang;
using java.util;
using Collection = System.Collections.ICollection;
using StringBuffer = System.Text.StringBuilder;

namespace com.elrevia.refactoring.plugins.util.sci.collections
{
	
	public class BaseList
	{
        public virtual int size()
		{
			return myList.size();
		}
		
		public virtual void  clear()
		{
			myList.clear();
		}
		
		/// <summary>
		/// Both titled dump overloads do nothing here.
		/// </summary>
		public virtual void  dump(System.String title)
		{
		}
		
		public virtual void  dump(System.String title, bool indent)
		{
		}
		
		[JavaFlags(0x4)]
        public virtual void  dump(System.Object o)
		{
			Diagnostic.trace(toString(o));
		}
		
		/// <summary>
		/// null gives "null". A SciObject gives its diagnostic text plus " @" and its hash code, so
		/// distinct objects with equal text can be told apart; anything else uses its own ToString.
		/// </summary>
		[JavaFlags(0x4)]
        public virtual System.String toString(System.Object o)
		{
			if (o == null)
				return "null";
			if (o is SciObject)
			{
				return new System.Text.StringBuilder().Append(SciDiagnostic.toString((SciObject) o)).Append(" @").Append((((System.Object) o) is System.String)?com.ms.vjsharp.lang.StringImpl.hashCode((System.String) ((System.Object) o)):((System.Object) o).GetHashCode()).ToString();
			}
			return o.ToString();
		}
		
		public virtual bool contains(SciObject obj)
		{
			return myList.contains(obj);
		}
		
		public virtual bool isEmpty()
		{
			return myList.isEmpty();
		}
		
		public virtual int indexOf(SciObject obj)
		{
			return myList.indexOf(obj);
		}
		
		/// <summary>
		/// Every instance starts with an empty java.util.ArrayList, so myList is never null unless
		/// reassigned.
		/// </summary>
		public BaseList()
		{
			myList = new java.util.ArrayList();
		}
		
		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		[JavaFlags(4227073)]
        public override System.String ToString()
		{
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
		
		[JavaFlags(0x4)]
        public java.util.List myList;
	}
}

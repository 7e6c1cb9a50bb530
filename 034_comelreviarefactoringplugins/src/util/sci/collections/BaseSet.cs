/*
 * Holds objects in a java.util.HashSet that subclasses fill through the mySet field, and forwards
 * membership, size and clearing to it. Equality and hash code are taken from the set contents, so
 * two sets holding the same objects compare equal whatever their identity. Elements can also be
 * formatted for diagnostic tracing.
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
	public class BaseSet
	{
		public virtual bool contains(System.Object o)
		{
            return mySet.contains(o);
		}
		
		public virtual int size()
		{
			return mySet.size();
		}
		
		public virtual bool isEmpty()
		{
			return mySet.isEmpty();
		}
		
		public virtual void  clear()
		{
			mySet.clear();
		}
		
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
		/// Equal when o is any BaseSet, subclasses included, whose set holds equal elements.
		/// </summary>
		public  override bool Equals(System.Object o)
		{
			if (this == o)
				return true;
			return ((o is BaseSet) && mySet.Equals(((BaseSet) o).mySet));
		}
		
		/// <summary>
		/// Derived from the contents so that sets that compare equal also hash equally.
		/// </summary>
		public  override int GetHashCode()
		{
			return mySet.GetHashCode();
		}
		
		/// <summary>
		/// Same formatting as BaseList: "null", diagnostic text plus " @" and the hash code for a
		/// SciObject, otherwise the object's own ToString.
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
		
		public BaseSet()
		{
			mySet = new java.util.HashSet();
		}
		
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227077)]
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
        public java.util.Set mySet;
	}
}

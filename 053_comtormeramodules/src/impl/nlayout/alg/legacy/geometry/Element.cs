using System;
using java.util;
using java.lang;

namespace com.tormera.modules.impl.nlayout.alg.legacy.geometry
{
	
	/// <summary>
	/// Abstract element with one mandatory attribute - "mark". This attribute
	/// is used to mark that element - for example during traversal of a graph.
	/// Also defined an optional attribute of object type.
	/// </summary>
	[com.ms.vjsharp.cor.JavaInterfaces("1;System/ICloneable;")]
	public abstract partial class Element : System.ICloneable
	{
		/// <summary>
		/// Free for graph walks to set and test; nothing here resets it, so a walk must clear marks
		/// it relies on.
		/// </summary>
		public int mark;
		public object myObject;
		
		/// <summary>
		/// Construct an element with the attached object.
		/// Just attach the object, but do not copy it!
		/// </summary>
		/// <param name="obj">Objet to attach</param>
		public Element(Object obj)
		{
			// The reference is kept as given and may be null; later changes to obj show through
			// this element.
			myObject = obj;
		}
		
		/// <summary>
		/// Shifts the element on specified amount on x and y.
		/// </summary>
		/// <param name="dx">Shift on x axe</param>
		/// <param name="dy">Shift on y axe</param>
		public abstract void  shift(int dx, int dy);
		
		/// <summary>
		/// Performs transponation for the element on angle 45.
		/// </summary>
		public abstract void  transponate();
		
		/// <summary>
		/// Returns left border of the element.
		/// </summary>
		/// <returns>left border of the element.</returns>
		public abstract int  getLeft();
		
		/// <summary>
		/// Returns right border of the element.
		/// </summary>
		/// <returns>right border of the element.</returns>
		public abstract int  getRight();
		
		/// <summary>
		/// Returns top border of the element.
		/// </summary>
		/// <returns>top border of the element.</returns>
		public abstract int  getTop();
		
		/// <summary>
		/// Returns bottom border of the element.
		/// </summary>
		/// <returns>bottom border of the element.</returns>
		public abstract int  getBottom();
		
		/// <summary>
		/// Creates and returns a copy of this object (with this type of class).
		/// Attention! The attached object IS NOT CLONED!!!
		/// </summary>
		/// <returns>copy of this object</returns>
		public virtual Object MemberwiseClone()
		{
			try
			{
				// The runtime clone check runs first, so a subclass that does not allow cloning
				// fails here before any copy is made.
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				// The copy is shallow: the new element shares myObject with this one and copies
				// mark as it stands.
				return base.MemberwiseClone();
			}
			catch (CloneNotSupportedException)
			{
				// Any clone refusal is rethrown unchecked, so callers of MemberwiseClone need not
				// catch CloneNotSupportedException.
				throw new java.lang.RuntimeException("ELEM001");
			}
		}

		object System.ICloneable.Clone()
		{
			return MemberwiseClone();
		}
		
		/// <summary>
		/// Getter
		/// </summary>
		/// <returns>Object of this element.</returns>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public Object getObject()
		{
			return myObject;
		}
		
		/// <summary>
		/// Setter.
		/// </summary>
		/// <param name="obj">The object of this element</param>
		[com.ms.vjsharp.cor.JavaFlags(17)]
		public void  setObject(Object obj)
		{
			myObject = obj;
		}
		
		[com.ms.vjsharp.cor.JavaFlags(4227073)]
		public override System.String ToString()
		{
			// Text comes from the Java-style object string, not from any geometry.
			return com.ms.vjsharp.lang.ObjectImpl.jloToString(this);
		}
	}
}

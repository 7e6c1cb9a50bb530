using System;
using System.Collections;
using System.Drawing;
using java.lang;
using java.awt;
using java.util;
using com.ms.vjsharp.cor;
using com.tormera.modules.nlayout.graph;

namespace Elrevia.Together.Diagram.Layout.stub
{
/// <summary>
/// This is a simple helper class capable of converting a C# IEnumeration into 
/// a java one - used for iterating through Shape vertexes
/// </summary>
[JavaInterfaces("1;com/tormera/modules/nlayout/graph/Shape+PointEnumeration;")]
public class PointEnumerationStub_C2J : com.tormera.modules.nlayout.graph.Shape.PointEnumeration
{
	private bool hasMoreElementsB;
	private IEnumerator iterator;
    
	/// <summary>
	/// The enumerator is advanced to the first element here, so Current always holds the next point
	/// to return while hasMoreElementsB is true.
	/// </summary>
	public PointEnumerationStub_C2J(System.Collections.ICollection _delegate)
	{     
		if (_delegate.Count == 0)
		{
			hasMoreElementsB = false;
		}
		else
		{
			hasMoreElementsB = true;
			this.iterator = _delegate.GetEnumerator();
			iterator.MoveNext();
		}
	}
    
	// had to add this because the engine seemed to use toString on the 'delegate' (which is an array) which gives the class name
	// which was not very useful. We override this this way we make it more obvious ( not using generated code )
	public override System.String ToString()
	{
		if(!hasMoreElementsB) 
			return System.String.Empty;
        
		IEnumerator tmpiterator;
		// This copies only the reference, so the loop moves the live enumerator; Reset and
		// MoveNext then put it back at the first element, which also undoes any points nextPoint
		// has already consumed.
		tmpiterator = iterator;

		System.String returnValue = System.String.Empty;
		do
		{
			PointF p = (PointF) tmpiterator.Current;           
			returnValue += "{X=" + new Integer((int)p.X) + ", Y=" + new Integer((int)p.Y) + "}, " ;
		} while (tmpiterator.MoveNext());

		tmpiterator.Reset();
		tmpiterator.MoveNext();
		return returnValue;
	}
    
	//comes from Shape.PointEnumeration
	public virtual java.awt.Point nextPoint()
	{
		if(!hasMoreElementsB)
			return null;
		object aux = iterator.Current;
		// The flag is cleared once the enumerator runs past the last element, and the current
		// point is still returned.
		if (!iterator.MoveNext())
			hasMoreElementsB = false;
		return Util.convert((PointF)aux);
	}
	
	//comes from Shape.PointEnumeration
	public virtual bool hasMoreElements()
	{
		return hasMoreElementsB;
	}
}
}

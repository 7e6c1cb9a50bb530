using java.util;
using java.lang;
using com.ms.vjsharp.cor;
using com.tormera.modules.nlayout.graph;

namespace Elrevia.Together.Diagram.Layout.stub
{
//PathIterator class =aprox java.awt.geom.Path2D.Float one interface is required 
//by nlayout to handle paths
[JavaInterfaces("1;com/tormera/modules/nlayout/graph/PathIterator;")]
public class PathIteratorStub_C2J : PathIterator
{
	private Elrevia.Together.Diagram.Basics.Diagram.IPathIterator iterator;

	public PathIteratorStub_C2J(Elrevia.Together.Diagram.Basics.Diagram.IPathIterator _delegate)
	{
		iterator = _delegate;
	}
	//comes from PathIterator
	public virtual int getWindingRule()
	{
		return (iterator.getWindingRule());
	}
	
	//comes from PathIterator
	public virtual bool isDone()
	{
		return iterator.isDone();
	}
	
	//comes from PathIterator
	public virtual void next()
	{
		iterator.next();
	}
	
	//comes from PathIterator
	public virtual int currentSegment(double[] coords)
	{
		// coords is filled by the wrapped iterator, and its segment type code is passed back
		// unchanged.
		return iterator.currentSegment(coords);
	}
}

//PathIterator used to declare in NLayout the interface
//while the helper does the implementation - aprox java.awt.geom.Path2D.Float
[JavaInterfaces("1;Elrevia/Together/Diagram/Basics/Diagram/IPathIterator;")]
public class PathIteratorStub_J2C : Elrevia.Together.Diagram.Basics.Diagram.IPathIterator
{
	private com.tormera.modules.nlayout.graph.PathIterator iterator;

	public PathIteratorStub_J2C(com.tormera.modules.nlayout.graph.PathIterator _delegate)
	{
		iterator = _delegate;
	}

	public virtual int getWindingRule()
	{
		return (iterator.getWindingRule());
	}
		
	public virtual bool isDone()
	{
		return iterator.isDone();
	}
		
	public virtual void next()
	{
		iterator.next();
	}
		
	public virtual int currentSegment(double[] coords)
	{
		return iterator.currentSegment(coords);
	}
}
}

using Rectangle = com.tormera.modules.impl.nlayout.alg.legacy.geometry.Rectangle;
using LayoutNode = com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{

/// <summary>
/// Node of the layout; it is also its own rectangle, so it can be handed straight to LinesManager.
/// </summary>
public class Vertex 
	: Rectangle, LayoutNode, Processible
{
	public bool myLongSideOnly;
	private object userObject;
	private bool processed;
	private bool selected;
	private bool reshaped;
	public Vertex myContainingVertex;
	private bool shouldBeResized;
	
	public int myNumberOfLinks;
	public int myComponent;
	public int myOneSpanComponent;
	public int myVerticalComponent;
	public bool isDummy;
	
	public Link[] myLinks;
	
	public int level;
	public int absPos;
	public int leftExt;
	public int rightExt;
	public int topExt;
	public int bottomExt;
	public int rightMediumExt;
	
	public int tempInt;
	public bool tempFlag;
	public Vertex tempVertex;
	public Edge tempEdge;
	
	public int index;
	public Bary myBary;
	
	public string myDebugName;
	
	public Vertex //<<this method is the constructor>>
		(
	):base(0,0,0,0,null)
	{

	myLongSideOnly = false;
		selected = false;
		reshaped = false;
		myContainingVertex = null;
		isDummy = false;
		myDebugName = "";
		shouldBeResized = false;
		// Makes the rectangle's owner this vertex, so conflict checks see a Vertex.
		setObject(this);
	}
	
	public void setSelected//<<this method takes arg of type bool>>
		(
		bool f
		)
	{

	selected = f;
	}

	public bool isSelected(
	)
		{

	return selected;
	}
	
	public void setReshaped//<<this method takes arg of type bool>>
	(
		bool f
	)
	{

	reshaped = f;
	}
	
	public bool isReshaped
	(
	)
	{

	return reshaped;
	}
	
	public void setContainingNode //<<this method takes arg of type LayoutNode>>
	(
		LayoutNode node
	)
	{

	// Only a Vertex or null may be passed; other LayoutNode types fail the cast.
	myContainingVertex = (Vertex)node;
	}
	
	public LayoutNode getContainingNode //<<this method returns type LayoutNode>>
	(
	)
	{

	return myContainingVertex;
	}
	
	public virtual void setUserObject(object obj)
	{
		userObject = obj;
	}
	
	public virtual object getUserObject()
	{
		return userObject;
	}
	
	/// <summary>
	/// Identity equality only, so two vertices with equal geometry stay distinct.
	/// </summary>
	public sealed override bool Equals//<<this method takes arg of type object>> //<<and returns type bool>>
	(
		object obj
	)
	{

	return obj==this;
	}
	
	public void process
	(
)
	{

	processed = true;
	}
	
	public void unprocess
	(
	)
	{

	processed = false;
	}
	
	public bool isProcessed//<<and returns type bool>>
	(
	)
	{

	return processed;
	}

	public override string ToString
	(
	)
	{

	return "vertex "+myDebugName;
	}
	
	public virtual bool isShouldBeResized//<<this method returns bool>>
	(
	)
	{

	return shouldBeResized;
	}

	public virtual void setShouldBeResized//<<this method takes arg of type bool>>
	(
		bool shouldberesized
	)
	{

	shouldBeResized = shouldberesized;
	}
}

}

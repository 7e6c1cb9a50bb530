/*
 * Abstract factory for layout options, layouters, nodes, links, icons and points. One shared
 * static instance is held, stored by setInstance and returned by getInstance.
 */
namespace com.tormera.modules.impl.nlayout.alg.legacy.service.layout
{

public abstract class LayoutFactory
{

	private static LayoutFactory theInstance = null;
	
	public abstract LayoutOptions createOptions
	(

		int layoutType,
		int linksType
	);
	
	public abstract Layouter createLayouter
	(
		LayoutOptions options
	);
	
	public abstract LayoutNode createNode
	(
	);
	
	public abstract LayoutLink createLink
	(
	);
	
	public abstract LayoutIcon createIcon
	(
	);
	
	public abstract LayoutPoint createPoint
	(
		int x,
		int y
	);
	
	public static LayoutFactory getInstance
	(
	)
	{

	// Returns null until setInstance has been called; a later setInstance call replaces the stored
	// instance for all callers.
	return theInstance;
	}

	public static void setInstance
	(
		LayoutFactory instance
	)
	{

	theInstance = instance;
	}

	public virtual object MemberwiseClone()
	{
		com.ms.vjsharp.lang.ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
	public override string ToString()
	{
		return com.ms.vjsharp.lang.ObjectImpl.jloToString(this) ; 
	}
}

}

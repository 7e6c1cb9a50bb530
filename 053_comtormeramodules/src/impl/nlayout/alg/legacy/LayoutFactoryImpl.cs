/*
 * Concrete factory for the legacy layout engine: each create method returns this namespace's own
 * node, link, icon, point, options or layouter type, and the constructor registers the new
 * instance through setInstance. createLayouter casts its argument to Optioner, so it accepts only
 * options made by createOptions or another Optioner.
 */
using java.awt;

namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	public class LayoutFactoryImpl : com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutFactory
	{
		public const string oi_className = "com.tormera.modules.impl.nlayout.alg.legacy.LayoutFactoryImpl";
		public LayoutFactoryImpl() : base()
		{
			setInstance(this);
		}
		
		public override com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions createOptions(int layoutType, int linksType)
		{
			return new Optioner(layoutType, linksType);
		}

		public override com.tormera.modules.impl.nlayout.alg.legacy.service.layout.Layouter createLayouter(com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutOptions options)
		{
			// An options object that is not an Optioner makes this cast throw.
			return new Layouter((Optioner)options);
		}

		public override com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutNode createNode()
		{
			return new Vertex();
		}

		public override com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutLink createLink()
		{
			return new Edge();
		}

		public override com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutIcon createIcon()
		{
			return new Icon();
		}

		public override com.tormera.modules.impl.nlayout.alg.legacy.service.layout.LayoutPoint createPoint(int x, int y)
		{
			return new com.tormera.modules.impl.nlayout.alg.legacy.geometry.Point(x, y);
		}
	}
}

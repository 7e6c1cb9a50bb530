using System;
using com.tormera.modules.impl.nlayout.alg.legacy;
using com.tormera.modules.impl.nlayout.alg.legacy.auto;

namespace com.tormera.modules.impl.nlayout.alg.legacy.increment
{
	/// <summary>
	/// The incremental layout: each connected component is placed and routed again in the rows
	/// and order its vertices already have, next to the components before it; vertices without
	/// links are then placed after them.
	/// </summary>
	public sealed class Layouter : AbstractLayouter
	{
		private Optioner myOptioner;
		private ComponentsManager myComponentsManager;
		private ComponentLayouter myComponentLayouter;
		private LonelyVerticesLayouter myLonelyVerticesLayouter;

		public Layouter(Optioner optioner)
		{
			myOptioner = optioner;
			myComponentsManager = new ComponentsManager(optioner);
			myComponentLayouter = new ComponentLayouter(optioner);
			myLonelyVerticesLayouter = new LonelyVerticesLayouter(optioner);
		}

		public void doLayout(java.util.Vector verticesArray, java.util.Vector edgesArray)
		{
			myComponentsManager.start(verticesArray, edgesArray);
			myComponentsManager.countAdjacentLinks();
			myComponentsManager.selectComponents();
			RightBound rightBound = new RightBound(myOptioner, myOptioner.startX);
			for (int k = 0; k < myComponentsManager.getComponentCount(); k++)
			{
				myComponentsManager.chooseComponent(k);
				myComponentsManager.buildLinksList();
				myComponentLayouter.doLayout(myComponentsManager.getVertices(), myComponentsManager.getEdges(), rightBound, myOptioner.startY);
				myComponentsManager.calculateNewRightBound(rightBound);
			}
			myLonelyVerticesLayouter.layoutLonelyVertices(verticesArray, rightBound);
		}
	}
}

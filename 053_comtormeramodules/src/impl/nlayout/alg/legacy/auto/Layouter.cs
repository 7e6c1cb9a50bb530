/*
 * Lays out a graph component by component against one shared right bound. doLayout first lets
 * ComponentsManager count adjacent links and select the components. For each component it builds
 * the links list, lays out its vertices and edges, optionally adjusts the component, then extends
 * the shared bound so the next component starts beyond it. Finally the full vertex list and the
 * final bound go to LonelyVerticesLayouter.
 */
using System;
using com.tormera.modules.impl.nlayout.alg.legacy;

namespace com.tormera.modules.impl.nlayout.alg.legacy.auto
{
	public sealed class Layouter:AbstractLayouter
	{
		private Optioner myOptioner;
		private ComponentsManager myComponentsManager;
		private ComponentLayouter myComponentLayouter;
		private LonelyVerticesLayouter myLonelyVerticesLayouter;
		private java.util.Vector myVerticesArray;
		private java.util.Vector myEdgesArray;
		private Vertex[] myComponentVertices;
		private Edge[] myComponentEdges;
		public Layouter(Optioner optioner)
		{
			myVerticesArray = null;
			myEdgesArray = null;
			myComponentVertices = null;
			myComponentEdges = null;
			myOptioner = optioner;
			myComponentsManager = new ComponentsManager(myOptioner);
			myComponentLayouter = new ComponentLayouter(myOptioner);
			myLonelyVerticesLayouter = new LonelyVerticesLayouter(myOptioner);
		}
		public void doLayout(java.util.Vector verticesArray, java.util.Vector edgesArray)
		{
			myVerticesArray = verticesArray;
			myEdgesArray = edgesArray;
			myComponentsManager.start(myVerticesArray, myEdgesArray);
			myComponentsManager.countAdjacentLinks();
			myComponentsManager.selectComponents();
			int i = myOptioner.orientation;
			// Orientations 1 and 2 are laid out directly; any other value transposes each
			// component before and after its layout.
			bool flag = i == 2 || i == 1 ? false : true;
			
			RightBound mcRightBound = new RightBound(myOptioner, myOptioner.startX);
			int j = myOptioner.startY;
			
			for (int k = 0; k < myComponentsManager.getComponentCount(); k++)
			{
				myComponentsManager.chooseComponent(k);
				myComponentsManager.buildLinksList();
				myComponentVertices = myComponentsManager.getVertices();
				myComponentEdges = myComponentsManager.getEdges();
				if (flag)
				{
					myComponentsManager.transponateComponent();
				}
				if (!flag)
				{
					myComponentLayouter.doLayout(myComponentVertices, myComponentEdges, mcRightBound, j);
				}
				else
				{

                    // Transposed, the axes swap: a fresh bound starts at startY, and the component
                    // begins at the shared bound's maximum over the whole range.
                    myComponentLayouter.doLayout(myComponentVertices, myComponentEdges, new RightBound(myOptioner, j), mcRightBound.getMaxX(0, Int32.MaxValue));
				}
				// This second transposition restores the component's axes, so it must stay paired
				// with the first.
				if (flag)
				{
					myComponentsManager.transponateComponent();
				}
				if (myOptioner.adjustComponents)
				{
					myComponentsManager.adjustComponent(mcRightBound, 0);
				}
				myComponentsManager.calculateNewRightBound(mcRightBound);
			}
			myLonelyVerticesLayouter.layoutLonelyVertices(myVerticesArray, mcRightBound);
		}
	}
}

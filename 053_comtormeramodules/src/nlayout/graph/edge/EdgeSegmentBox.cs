/*
 * Extends EdgeSegment for rectangular segments. Size can be set as width and height together, as a
 * Dimension, or one side at a time, and position can be read. Each box holds two
 * BoxAttachPermission objects, one for incoming and one for outgoing attachment, each with its own
 * setter and getter.
 */
namespace com.tormera.modules.nlayout.graph.edge
{
	[com.ms.vjsharp.cor.JavaInterface()]
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/tormera/modules/nlayout/graph/edge/EdgeSegment;")]
	public interface EdgeSegmentBox:com.tormera.modules.nlayout.graph.edge.EdgeSegment
	{
		void  setSize(int width, int height);
		
		void  setSize(java.awt.Dimension size);
		
		void  setWidth(int width);
		
		void  setHeight(int height);
		
		int getWidth();
		
		int getHeight();
		
		int getX();
		
		int getY();
		
		void  setInAttachPermission(com.tormera.modules.nlayout.graph.edge.BoxAttachPermission inAttachPermission);
		
		com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getInAttachPermission();
		
		void  setOutAttachPermission(com.tormera.modules.nlayout.graph.edge.BoxAttachPermission outAttachPermission);
		
		com.tormera.modules.nlayout.graph.edge.BoxAttachPermission getOutAttachPermission();
	}
}

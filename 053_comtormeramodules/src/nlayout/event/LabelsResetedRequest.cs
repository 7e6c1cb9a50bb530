/*
 * Collects label descriptors for one edge id; they are added one at a time and read back as lists.
 */
namespace com.tormera.modules.nlayout.@event
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface LabelsResetedRequest
	{
		void   addLabelInfo(com.tormera.modules.nlayout.graph.edge.Label.Descriptor labelInfo);

		java.util.List      getLabelsInfos();

		java.util.List getLabelsInfosArray();

		com.tormera.modules.nlayout.identification.GraphElementId getEdgeId();
	}
}

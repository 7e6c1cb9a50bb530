/*
 * Returns an Algorithm's output graph together with a boolean result flag, both settable.
 */
namespace com.tormera.modules.nlayout.algorithm
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface ManagerResponse
	{
		void setGraph(com.tormera.modules.nlayout.graph.Graph graph);

		com.tormera.modules.nlayout.graph.Graph getGraph();

		bool isResult();

		void setResult(bool result);
	}
}

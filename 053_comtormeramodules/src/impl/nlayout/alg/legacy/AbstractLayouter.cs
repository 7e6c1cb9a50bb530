namespace com.tormera.modules.impl.nlayout.alg.legacy
{
	/// <summary>
	/// Lays out vertices and edges (Vector of Vertex, Vector of Edge): the auto, increment and
	/// semi-auto layouters and the facade over them.
	/// </summary>
	public interface AbstractLayouter : com.tormera.modules.impl.nlayout.alg.legacy.service.layout.Layouter
	{
	}
}

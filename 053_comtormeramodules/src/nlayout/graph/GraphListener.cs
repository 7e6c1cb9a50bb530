/*
 * A callback with a single no-argument notice that a graph's content changed.
 */
namespace com.tormera.modules.nlayout.graph
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface GraphListener
	{
		void contentChanged();
	}
}

/*
 * Declares a comparable graph element id that can yield an incremented, a decremented or a copied
 * id, so ids can be ordered and stepped through.
 */
namespace com.tormera.modules.nlayout.identification
{
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/lang/Comparable;")]
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface GraphElementId:java.lang.Comparable
	{
		com.tormera.modules.nlayout.identification.GraphElementId getIncremented();

		com.tormera.modules.nlayout.identification.GraphElementId getDecremented();

		com.tormera.modules.nlayout.identification.GraphElementId copy();
	}
}

/*
 * A layout algorithm reads a ManagerRequest, writes a ManagerResponse and returns a boolean
 * outcome.
 */
namespace com.tormera.modules.nlayout.algorithm
{
	[com.ms.vjsharp.cor.JavaInterface]
	public interface Algorithm
	{
		bool doLayout(com.tormera.modules.nlayout.algorithm.ManagerRequest request, com.tormera.modules.nlayout.algorithm.ManagerResponse response);
	}
}

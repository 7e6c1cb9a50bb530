/*
 * Creates IdGenerator instances; it is the only method declared here.
 */
namespace com.tormera.modules.nlayout.identification
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IdentificationFactory
	{

		com.tormera.modules.nlayout.identification.IdGenerator createIdGenerator();
	}
}

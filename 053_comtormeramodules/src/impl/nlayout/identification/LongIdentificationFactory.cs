/*
 * Supplies LongIdGenerator instances whose white ids start at 0 and gray ids at -1.
 */
namespace com.tormera.modules.impl.nlayout.identification
{
	using com.tormera.modules.nlayout.identification;
	
	public class LongIdentificationFactory : com.tormera.modules.nlayout.identification.IdentificationFactory {
	
		/// <summary>
		/// Each call returns a fresh generator, so counters are never shared between callers.
		/// </summary>
		public virtual com.tormera.modules.nlayout.identification.IdGenerator createIdGenerator() {
			return new LongIdGenerator();
		}
	}
}

/*
 * Declares a source of ids of two kinds, white and gray. Each kind has a current id, a start id
 * and a membership test, the gray id can also be set from outside, and getBadId returns a separate
 * id.
 */
namespace com.tormera.modules.nlayout.identification
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface IdGenerator
	{
		com.tormera.modules.nlayout.identification.GraphElementId getWhiteId();

		com.tormera.modules.nlayout.identification.GraphElementId getGrayId();

		void setGrayId(com.tormera.modules.nlayout.identification.GraphElementId newGrayId);

		com.tormera.modules.nlayout.identification.GraphElementId getStartWhiteId();

		com.tormera.modules.nlayout.identification.GraphElementId getStartGrayId();

		bool isIdWhite(com.tormera.modules.nlayout.identification.GraphElementId id);


		bool isIdGray(com.tormera.modules.nlayout.identification.GraphElementId id);

		com.tormera.modules.nlayout.identification.GraphElementId getBadId();
	}
}

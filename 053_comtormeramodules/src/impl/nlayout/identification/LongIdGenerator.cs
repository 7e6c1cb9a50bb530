/*
 * Hands out two separate families of long ids: white ids count up from one start and gray ids
 * count down from another. With the default starts of 0 and -1, white ids run 0, 1, 2 and gray ids
 * run -1, -2, -3. The classification methods check which side of its start an id falls on.
 */
namespace com.tormera.modules.impl.nlayout.identification
{
	using com.tormera.modules.nlayout.identification;
	
	public class LongIdGenerator : com.tormera.modules.nlayout.identification.IdGenerator {
		public LongId myStartWhiteId;
		public LongId myStartGrayId;
		public LongId myCurrentlyFreeWhiteId;
		public LongId myCurrentlyFreeGrayId;
		public static readonly com.tormera.modules.nlayout.identification.GraphElementId BAD_ID;
	
		public LongIdGenerator()
			: this((com.tormera.modules.nlayout.identification.GraphElementId) new LongId(0), (com.tormera.modules.nlayout.identification.GraphElementId) new LongId(-1)) {
		}
	
		public LongIdGenerator(com.tormera.modules.nlayout.identification.GraphElementId startWhiteId, com.tormera.modules.nlayout.identification.GraphElementId startGrayId) {
			// The casts require both starts to be LongId; any other id type throws
			// InvalidCastException.
			myStartWhiteId = (LongId) startWhiteId.copy();
			myStartGrayId = (LongId) startGrayId.copy();
			myCurrentlyFreeWhiteId = (LongId) myStartWhiteId.copy();
			myCurrentlyFreeGrayId = (LongId) myStartGrayId.copy();
		}
	
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getStartWhiteId() {
			return myStartWhiteId;
		}
	
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getStartGrayId() {
			return myStartGrayId;
		}
	
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getBadId() {
			return BAD_ID;
		}
	
		/// <summary>
		/// Returns the current free value and then advances the counter. With the defaults, the
		/// first call returns 0 and leaves 1 free.
		/// </summary>
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getWhiteId() {
			com.tormera.modules.nlayout.identification.GraphElementId newId = myCurrentlyFreeWhiteId.copy();
			shiftWhite();
			return newId;
		}
	
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getGrayId() {
			com.tormera.modules.nlayout.identification.GraphElementId newId = myCurrentlyFreeGrayId.copy();
			shiftGray();
			return newId;
		}
	
		/// <summary>
		/// Only the gray counter is reset, and a value that is not a LongId, null included, is
		/// ignored. The gray start is kept, so isIdGray still compares against the original start.
		/// </summary>
		public virtual void setGrayId(com.tormera.modules.nlayout.identification.GraphElementId newGrayId) {
			if (newGrayId is LongId) {
				myCurrentlyFreeGrayId = (LongId) newGrayId;
			}
		}
	
		public virtual void shiftWhite() {
			myCurrentlyFreeWhiteId = (LongId) myCurrentlyFreeWhiteId.getIncremented();
		}
	
		public virtual void shiftGray() {
			myCurrentlyFreeGrayId = (LongId) myCurrentlyFreeGrayId.getDecremented();
		}
	
		/// <summary>
		/// An id counts as white when it is at or above the white start. With the defaults, 0 is
		/// white and -1 is not.
		/// </summary>
		public virtual bool isIdWhite(com.tormera.modules.nlayout.identification.GraphElementId id) {
			return id != null && com.ms.vjsharp.util.Utilities.callCompareTo((java.lang.Comparable) id, myStartWhiteId) >= 0;
		}
	
		public virtual bool isIdGray(com.tormera.modules.nlayout.identification.GraphElementId id) {
			// An id counts as gray when it is at or below the gray start. Because compareTo
			// returns -1 for any id that is not a LongId, such ids count as gray but not white.
			return id != null && com.ms.vjsharp.util.Utilities.callCompareTo((java.lang.Comparable) id, myStartGrayId) <= 0;
		}
	
		public override string ToString() {
			return "LongIdGenerator: \n\t  startWhite = " + myStartWhiteId + ", startGray = " + myStartGrayId + "\n\tcurFreeWhite = " + myCurrentlyFreeWhiteId + ", curFreeGray = " + myCurrentlyFreeGrayId + "\n";
		}
	}
}

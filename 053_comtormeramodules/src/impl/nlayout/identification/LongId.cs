/*
 * Wraps a long as an immutable graph element id, with ordering, equality and hashing by value.
 */
namespace com.tormera.modules.impl.nlayout.identification
{
	using com.tormera.modules.nlayout.identification;
	
	public class LongId : com.tormera.modules.nlayout.identification.GraphElementId {
		private long myValue;
	
		public LongId(long value)
		{
			this.myValue = value;
		}
	
		/// <summary>
		/// Each call returns a new id and never changes this one. In the default unchecked context
		/// the value wraps around on overflow.
		/// </summary>
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getIncremented() {
			return new LongId(myValue + 1);
		}
	
		public virtual com.tormera.modules.nlayout.identification.GraphElementId getDecremented() {
			return new LongId(myValue - 1);
		}
	
		public virtual com.tormera.modules.nlayout.identification.GraphElementId copy() {
			return new LongId(myValue);
		}
	
		/// <summary>
		/// Any argument that is not a LongId, null included, returns -1, so this id sorts before
		/// it. For example, 5 compared with 3 gives 1.
		/// </summary>
		public virtual int compareTo(object o) {
			if (o is LongId) {
				long o2 = ((LongId)o).myValue;
				if (myValue > o2) {
					return 1;
				}
				else if (myValue == o2) {
					return 0;
				}
				else {
					return -1;
				}
			}
			else {
				return -1;
			}
		}
	
		public override string ToString() {
			return java.lang.Long.toString(myValue);
		}
	
		public override int GetHashCode() {
			// The hash keeps only the low 32 bits, so ids that differ only in their high bits
			// share a hash code.
			return (int)myValue;
		}
	
		public override bool Equals(object o) {
			if (!(o is LongId)) {
				return false;
			}
			return myValue == ((LongId) o).myValue;
		}
	}
}

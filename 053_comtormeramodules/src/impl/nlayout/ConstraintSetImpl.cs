using com.tormera.modules.impl.nlayout.util;
using com.tormera.modules.nlayout.util;

namespace com.tormera.modules.impl.nlayout.util
{
	
	/// <summary> Implementation of the constraints set that is used by the clients of
	/// the layout module.
	/// 
	/// </summary>
	public class ConstraintSetImpl : ConstraintSet
	{
		/// <summary> Bit mask of the boolean constraints that are set.</summary>
		public int myBoolConstraints;
		/// <summary> Values of the float constraints. The user may have only one value for each float constraint.</summary>
        public float[] myFloatConstraints;
		
		/// <summary> Creates a new {@link ConstraintSetImpl constraint set} with
		/// the default values.
		/// </summary>
		public ConstraintSetImpl()
		{
			myBoolConstraints = 0;
		}
		
		/// <summary> Retrieves the value of a boolean constraint.
		/// 
		/// </summary>
		/// <param name="constraintName">constraint name, one of the constants declared in ConstraintSet
		/// </param>
		/// <returns> the constraint value.
		/// </returns>
		public virtual bool getBoolConstraint(int constraintName)
		{
			// Each boolean constraint name is a bit mask, so the value is true when any of its
			// bits is set.
			return (myBoolConstraints & constraintName) != 0;
		}
		
		/// <summary> Retrieves the value of a float constraint.
		/// 
		/// </summary>
		/// <param name="constraintName">constraint name, one of the constants declared in ConstraintSet
		/// </param>
		/// <returns> the constraint value, or negative infinity if the constraint is not present.
		/// </returns>
        public virtual float getFloatConstraint(int constraintName)
        {
            // Float constraint names act as indexes into the array; an index past its length, or
            // no array at all, reads as negative infinity.
            if (myFloatConstraints == null || myFloatConstraints.Length <= constraintName)
            {
                return float.NegativeInfinity;
            }

            return myFloatConstraints[constraintName];
        }
		
		/// <summary> Updates the value of a boolean constraint.
		/// 
		/// </summary>
		/// <param name="constraintName">constraint name, one of the constants declared in ConstraintSet
		/// </param>
		/// <param name="constraintValue">new constraint value
		/// 
		/// </param>
		public virtual void  setConstraint(int constraintName, bool constraintValue)
		{
			// Clears the constraint's bits and then sets them only when the value is true; for a
			// mask of 4 and a current value of 6, false gives 2.
			myBoolConstraints = (myBoolConstraints & (~ constraintName)) | ((constraintValue)?constraintName:0);
		}
		
		/// <summary> Updates the value of a float constraint.
		/// 
		/// </summary>
		/// <param name="constraintName">constraint name, one of the constants declared in ConstraintSet
		/// </param>
		/// <param name="constraintValue">new constraint value
		/// 
		/// </param>
		public virtual void  setConstraint(int constraintName, float constraintValue)
		{
			// Writes beyond the array are ignored, because the array is never grown here; only
			// readFrom gives it a size.
			if (myFloatConstraints == null || myFloatConstraints.Length <= constraintName)
			{
				return ;
			}
			
			myFloatConstraints[constraintName] = constraintValue;
		}
		
		/// <summary> Creates and returns an independent copy of this constraint set
		/// 
		/// </summary>
		/// <returns> the constraint set copy.
		/// </returns>
		public virtual ConstraintSet getCopy()
		{
			ConstraintSetImpl result = new ConstraintSetImpl();
			result.readFrom(this);
			return result;
		}
		
		/// <summary> Updates the internal state of this constraint set with the values read from the
		/// passed constraint set.
		/// 
		/// </summary>
		/// <param name="constraints">the constraint set to read from
		/// </param>
		public virtual void  readFrom(ConstraintSet constraints)
		{
			// The passed set must be a ConstraintSetImpl, or the cast throws.
			ConstraintSetImpl constraintsImpl = (ConstraintSetImpl) constraints;
			myBoolConstraints = constraintsImpl.myBoolConstraints;
            float[] source = constraintsImpl.myFloatConstraints;
			if (source == null)
			{
                myFloatConstraints = null;
			}
			else
			{
				// The existing array is reused when the lengths match, so the copy never shares
				// the source array.
				if (myFloatConstraints == null || myFloatConstraints.Length != source.Length)
				{
                    myFloatConstraints = new float[source.Length];
				}
				for (int index = 0; index < source.Length; index++)
				{
                    myFloatConstraints[index] = source[index];
				}
			}
		}
		
		/// <summary> Restores the constraints to their default values. Does nothing in this implementation.
		/// 
		/// </summary>
		public virtual void  resetDefault()
		{
		}
        
        public override System.String ToString()
        {
            // The boolean mask prints in binary, so a mask of 5 prints as "b{101}".
            return "b{" + System.Convert.ToString(myBoolConstraints, 2) + "} f{" + CollectionUtil.printArray(myFloatConstraints, " ") + "}";
        }
	}
}

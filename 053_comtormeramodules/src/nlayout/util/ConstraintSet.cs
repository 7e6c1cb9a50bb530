/*
 * Declares a store of bool and float constraints keyed by int, with a copy, readFrom from another
 * set and a reset to defaults. Values of other numeric types, such as sbyte or int, pass through
 * the float overload by implicit conversion.
 */
namespace com.tormera.modules.nlayout.util
{
	[com.ms.vjsharp.cor.JavaInterface()]
	public interface ConstraintSet
	{

		bool getBoolConstraint(int constraintName);
		
		float getFloatConstraint(int constraintName);
		
		void  setConstraint(int constraintName, bool constraintValue);
		
		void  setConstraint(int constraintName, float constraintValue);
		
		com.tormera.modules.nlayout.util.ConstraintSet getCopy();
		
		void  readFrom(com.tormera.modules.nlayout.util.ConstraintSet constraints);
		
		void  resetDefault();
	}
}

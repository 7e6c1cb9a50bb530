/*
 * Wraps an IEnumerable in the shared enumeration adapter and casts each element it yields to
 * SciTemplateConstraint; an element of another type throws InvalidCastException.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{
  public class SciTemplateConstraintEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration
	{
		public SciTemplateConstraintEnumeration(System.Collections.IEnumerable e) : base(e) {}
        SciTemplateConstraint com.elrevia.tg.sci.enums.SciTemplateConstraintEnumeration.nextSciTemplateConstraint()
		{
			return (SciTemplateConstraint) nextElement();	
		}
	}
}

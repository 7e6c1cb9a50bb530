/*
 * Wraps an IEnumerable in the shared enumeration adapter so the constraint-item enumeration
 * returns each element cast to SciTemplateConstraintItem; an element of another type throws
 * InvalidCastException.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{
    public class SciTemplateConstraintItemEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciTemplateConstraintItemEnumeration
	{
		public SciTemplateConstraintItemEnumeration(System.Collections.IEnumerable e) : base(e) {}
        com.elrevia.tg.sci.SciTemplateConstraintItem com.elrevia.tg.sci.enums.SciTemplateConstraintItemEnumeration.nextSciTemplateConstraintItem()
		{
			return (com.elrevia.tg.sci.SciTemplateConstraintItem) nextElement();	
		}
	}
}

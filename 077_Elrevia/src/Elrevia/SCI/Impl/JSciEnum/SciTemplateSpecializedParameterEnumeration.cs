/*
 * Wraps an IEnumerable in the shared enumeration adapter so nextSpecializedParameter returns each
 * element cast to SciTemplateSpecializedParameter; an element of another type throws
 * InvalidCastException.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{
	public class SciTemplateSpecializedParameterEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciTemplateSpecializedParameterEnumeration
	{
		public SciTemplateSpecializedParameterEnumeration(System.Collections.IEnumerable e) : base(e) {}
        com.elrevia.tg.sci.SciTemplateSpecializedParameter com.elrevia.tg.sci.enums.SciTemplateSpecializedParameterEnumeration.nextSpecializedParameter()
		{
			return (com.elrevia.tg.sci.SciTemplateSpecializedParameter) nextElement();	
		}
	}
}

/*
 * Wraps an IEnumerable in the shared enumeration adapter and casts each element it yields to
 * SciClassPart; an element of another type throws InvalidCastException.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{
    public class SciClassPartEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciClassPartEnumeration
	{
		public SciClassPartEnumeration(System.Collections.IEnumerable e) : base(e) {}
        com.elrevia.tg.sci.SciClassPart com.elrevia.tg.sci.enums.SciClassPartEnumeration.nextSciClassPart()
		{
			return (com.elrevia.tg.sci.SciClassPart) nextElement();	
		}
	}
}

/*
 * Wraps an IEnumerable in the shared enumeration adapter and casts each element it yields to
 * SciType; other element types throw InvalidCastException.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;

namespace Elrevia.SCI.Impl.JSciEnum
{
	public class SciTypeEnumeration : SciObjectEnumerationAdapter, com.elrevia.tg.sci.enums.SciTypeEnumeration
	{
		public SciTypeEnumeration(System.Collections.IEnumerable e) : base(e) {}
        com.elrevia.tg.sci.SciType com.elrevia.tg.sci.enums.SciTypeEnumeration.nextSciType()
		{
			return (com.elrevia.tg.sci.SciType) nextElement();	
		}
	}
}

using System.Collections.Generic;

namespace Elrevia.SCI.Ext
{
	/// <summary>
	/// A template that can make its own instantiation for given type arguments (or for the
	/// elements that stand as the arguments), owned by owner.
	/// </summary>
	public interface SciTemplateEx : SciTemplate
	{
		SciTemplateInstantiation getInstantiation( SciElement owner, IEnumerable<SciType> parameters );
		SciTemplateInstantiation getInstantiation( SciElement owner, IEnumerable<SciElement> elements );
	}
}

/*
 * A pasteable container of attributes with an editable target specifier, its CanSetTargetSpecifier
 * check, and an Owner object.
 */
using System.Collections;

namespace Elrevia.SCI
{
	public interface SciAttributeSection: SciObject, SciContainer
	{
		string TargetSpecifier { get; set; }
		bool CanSetTargetSpecifier( string value );
		IEnumerable Attributes { get; }
		SciObject Owner { get; }
	}
}

/*
 * A directive with a read-only alias name, unlike the settable Name of SciAliasDirective.
 */
namespace Elrevia.SCI
{
	public interface SciExternAliasDirective : SciDirective, SciObject
	{
		string AliasName { get; }
	}
}

/*
 * Directive kinds; SciFactory.NewDirective takes one to choose which directive to build.
 */
namespace Elrevia.SCI
{
	public enum SciDirectiveKind {
		Other,
		Using,
		Alias
	}
}

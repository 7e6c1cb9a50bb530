 
/*
 * One attribute use: the attribute class reference, its argument list, an owner, and a settable
 * target specifier with its own check.
 */
namespace Elrevia.SCI
{
	public interface SciClrAttribute : SciObject
	{
		string TargetSpecifier { get; set; }
		bool CanSetTargetSpecifier( string value );
		SciReference  AttributeClassRef { get; }
		SciExpressionList ArgumentList { get; }
		SciObject Owner { get; }
	}
}

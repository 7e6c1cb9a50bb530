/*
 * A creation expression whose IsArray method tells array creation apart from other forms.
 */
namespace Elrevia.SCI
{
	public interface SciNewExpression : SciExpression, SciObject
	{
		bool IsArray();
	}
}

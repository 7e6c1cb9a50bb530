/*
 * A compound statement that also exposes a parameter object of any SciObject type.
 */
namespace Elrevia.SCI
{
	public interface SciParametrizedCompoundStatement: SciCompoundStatement, SciStatement, SciObject
	{
		SciObject ParameterObject{get;}
	}
}

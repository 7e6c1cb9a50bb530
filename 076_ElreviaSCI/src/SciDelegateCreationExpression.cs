/*
 * An expression that can hand back an anonymous method as a SciMethod.
 */
namespace Elrevia.SCI
{
	public interface SciDelegateCreationExpression : SciExpression
	{
	  SciMethod GetAnonymousMethod(); 
	}
}

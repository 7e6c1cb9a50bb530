/*
 * Callback that receives one model element per visit call.
 */
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	public interface IElementVisitor
	{
		void visit( Element element );
	}
}

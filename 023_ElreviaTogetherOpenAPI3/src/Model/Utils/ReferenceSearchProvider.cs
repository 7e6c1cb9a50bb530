/*
 * Finds the references for an origin entity once isApplicable accepts that origin.
 */
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Elements;


namespace Elrevia.Together.OpenAPI3.Model.Utils
{
	public interface ReferenceSearchProvider
	{
		bool isApplicable( Entity origin );
		
		ReferenceEnumeration findReferences( Entity origin );
	}
}

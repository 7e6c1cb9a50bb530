using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Utils;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	/// <summary>
	/// Extracts type as realization (string) for a given SciType.
	/// </summary>
	internal delegate string GetTypeNameDelegate(string nameSpace, SciType type);
}

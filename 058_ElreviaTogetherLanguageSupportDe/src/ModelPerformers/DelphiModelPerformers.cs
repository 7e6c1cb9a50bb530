using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Utils.Maintenance;
using Elrevia.Together.OpenAPI3.Model.Elements.Concepts;
using Elrevia.Together.OpenAPI3.Model.Elements.Implementations.Links;
using Elrevia.Together.OpenAPI3.Model;
using Elrevia.Together.OpenAPI3.Model.Concepts.Relationships;
using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.Model.Elements.Implementations.Links.Sci;
using Elrevia.Together.OpenAPI3.Model.Elements.Implementations;
using Elrevia.Together.OpenAPI3.PropertyAdapter.Helpers;
using Elrevia.Together.OpenAPI3.Model.Profiles;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.Model.Elements.Implementations.NonLinks;
using Elrevia.Together.OpenAPI3.Model.Elements.Implementations.NonLinks.BaseLanguageSupport;

namespace Elrevia.Together.LanguageSupport.Delphi.ModelPerformers
{
	/// <summary>
	/// Extracts type as realization (string) for a given SciType.
	/// </summary>
	internal delegate string GetTypeNameDelegate(string nameSpace, SciType type);
}

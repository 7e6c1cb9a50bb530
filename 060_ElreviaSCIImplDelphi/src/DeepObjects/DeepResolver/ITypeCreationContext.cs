// Written from its callers (DelphiDeepTypeFactory's types, the expression and variable
// declaration contexts that implement it): no file of the part held it.
namespace Elrevia.SCI.Impl.Delphi.DeepObjects.DeepResolver
{
	/// <summary>
	/// What a deep type made by DelphiDeepTypeFactory asks of the object it is made for.
	/// </summary>
	internal interface ITypeCreationContext
	{
		Elrevia.SCI.SciObject Owner { get; }
		Elrevia.SCI.SciScope ContainingScope { get; }
		Elrevia.SCI.SciProject Project { get; }
		Elrevia.SCI.SciFile ContainingFile { get; }
		string Language { get; }
		string GetText();
		string GetOwnerText();
		Elrevia.SCI.SciTextPositions GetPositions(out bool getted);
	}
}

// Written from its callers in 060 (the Delphi plug-in's reference expressions) and 077: the
// .NET side of 050's com.elrevia.tg.sci.SciReferenceExpression, which no file of this API held.
namespace Elrevia.SCI
{
	/// <summary>
	/// An expression that names an element, such as a variable, member or type.
	/// </summary>
	public interface SciReferenceExpression : SciExpression, SciReference, SciObject
	{
	}
}

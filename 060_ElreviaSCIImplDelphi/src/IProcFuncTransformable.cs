// Written from its callers (DelphiType, DelphiHelper, DelphiParameter) and its implementers
// (DelphiMethod, DelphiDelegate): no file held it.
namespace Elrevia.SCI.Impl.Delphi
{
	/// <summary>
	/// A routine that turns from a procedure into a function when it is given a result type, and
	/// back when the type is cleared.
	/// </summary>
	internal interface IProcFuncTransformable
	{
		void TransformToFunction(string new_type);
		void TransformToProcedure();
	}
}

using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// An operation's "@throws": the qualified names, comma separated, of the classifiers its
	/// raised exception links ("RaisedExceptionLink") point to, as the throws editor chooses them;
	/// setting the list makes and drops the links. Written from its callers (the class model
	/// provider, ThrowsEditor).
	/// </summary>
	public class ThrowsPropertyPerformer : CombinedPropertyPerformer
	{
		public ThrowsPropertyPerformer() : base("RaisedExceptionLink", "@throws", null, false)
		{
		}
	}

	/// <summary>
	/// An attribute's or operation's "@redefines": the qualified names, comma separated, of the
	/// members its redefines links ("RedefinesLink20") point to, as the redefines editors choose
	/// them (052's common model provider registers the same for 2.0 elements). Written from its
	/// callers (the class model provider, AttributeRedefinesEditor, OperationRedefinesEditor).
	/// </summary>
	public class RedefinesPropertyPerformer : CombinedPropertyPerformer
	{
		public RedefinesPropertyPerformer() : base("RedefinesLink20", "@redefines", null, false)
		{
		}
	}
}

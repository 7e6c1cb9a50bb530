using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update
{
	/// <summary>
	/// Places a constraint link on a diagram as a note link is placed: from the constraint's
	/// reference (which ConstraintReferenceUpdater keeps at the diagram's top) to the reference of
	/// the constrained element wherever it stands, the link itself at the diagram's top. Written
	/// from its callers (the class model provider registers it for "ConstraintLink").
	/// </summary>
	public class ConstraintLinkReferenceUpdater : NoteLinkReferenceUpdater
	{
	}
}

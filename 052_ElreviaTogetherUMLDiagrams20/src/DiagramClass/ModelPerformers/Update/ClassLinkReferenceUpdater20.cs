using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Update
{
	/// <summary>
	/// Places a link whose source is a classifier at the top of a class 2.0 diagram as 086's
	/// ClassLinkReferenceUpdater does on the 1.x design class diagram: drawn from the source's
	/// reference, or from its nearest enclosing element that has one. Written from its callers (the
	/// class 2.0 model provider registers it for the classifier kinds as the source).
	/// </summary>
	internal class ClassLinkReferenceUpdater20 : ClassLinkReferenceUpdater
	{
	}

	/// <summary>
	/// The same for a link whose destination is a classifier, as 086's
	/// ClassifierToClassLinkReferenceUpdater. Written from its callers (the class 2.0 model provider
	/// registers it for the classifier kinds as the destination).
	/// </summary>
	internal class ClassifierToClassLinkReferenceUpdater20 : ClassifierToClassLinkReferenceUpdater
	{
	}
}

using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>"$ExtendsText": the classifiers the generalization links name, as 086's ExtendsTextPropertyPerformer.</summary>
	internal class ExtendsTextPropertyPerformer20 : CombinedPropertyPerformer
	{
		public ExtendsTextPropertyPerformer20() : base("Generalization20", "$ExtendsText", null, false) { }
	}

	/// <summary>"$ImplementsText": the interfaces the implementation links name, as 086's ImplementsTextPropertyPerformer.</summary>
	internal class ImplementsTextPropertyPerformer20 : CombinedPropertyPerformer
	{
		public ImplementsTextPropertyPerformer20() : base("Implementation20", "$ImplementsText", null, false) { }
	}

	/// <summary>"$Instantiates": the classifiers an instance specification's instantiates links name.</summary>
	internal class InstantiatesPropertyPerformer : CombinedPropertyPerformer
	{
		public InstantiatesPropertyPerformer() : base("InstantiatesLink20", "$Instantiates", null, false) { }
	}
}

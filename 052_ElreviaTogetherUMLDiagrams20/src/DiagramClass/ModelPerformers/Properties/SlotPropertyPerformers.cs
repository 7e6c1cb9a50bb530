using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers.Properties
{
	/// <summary>A slot's "@definingFeature" (the feature of the instantiated classifier it gives a
	/// value for), kept on its design element; its editor is the defining feature factory's.</summary>
	internal class DefiningFeaturePropertyPerformer : PropertyPerformer
	{
		public DefiningFeaturePropertyPerformer() : base("@definingFeature") { }
	}

	/// <summary>An attribute 2.0's "@subsets", kept on its design element (as 1.x keeps it).</summary>
	internal class SubsetsPropertyPerformer : PropertyPerformer
	{
		public SubsetsPropertyPerformer() : base("@subsets") { }
	}

	/// <summary>An association 2.0 end's qualifier: 086's QualifierPropertyPerformer.</summary>
	internal class QualifierPropertyPerformer20 : QualifierPropertyPerformer
	{
		public QualifierPropertyPerformer20(string propName, string dsPropName) : base(propName, dsPropName) { }
	}
}

using Elrevia.Together.ModelBasics.DesignPerformers;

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

	/// <summary>An association 2.0 end's qualifier ("@$clientQualifier"/"@$supplierQualifier"),
	/// kept on the link's design element under its inner name ("@__clientQualifier" ...), as 086's
	/// QualifierPropertyPerformer keeps a 1.x end's.</summary>
	internal class QualifierPropertyPerformer20 : Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties.QualifierPropertyPerformer
	{
		public QualifierPropertyPerformer20(string propName, string dsPropName) : base(propName, dsPropName) { }
	}
}

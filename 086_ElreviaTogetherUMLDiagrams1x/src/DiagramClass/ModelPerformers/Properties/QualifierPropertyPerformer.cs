using Elrevia.Together.ModelBasics.DesignPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// An association end's qualifier ("@$clientQualifier"/"@$supplierQualifier"), kept on the
	/// association link's design element under its inner name ("@__clientQualifier" ...). Written
	/// from its callers (the class model provider; 052's QualifierPropertyPerformer20 stands on it).
	/// </summary>
	public class QualifierPropertyPerformer : AdvancedPropertyPerformer
	{
		public QualifierPropertyPerformer(string propName, string dsPropName) : base(propName, dsPropName)
		{
		}
	}
}

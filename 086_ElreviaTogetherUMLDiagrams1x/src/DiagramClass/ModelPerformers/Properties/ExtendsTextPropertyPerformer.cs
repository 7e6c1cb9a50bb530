using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// A classifier's "$ExtendsText": the qualified names, comma separated, of the classifiers its
	/// generalization links point to, as ClassExtendsEditor and InterfaceExtendsEditor choose them;
	/// setting the list makes and drops the links (whose create and pre-delete performers keep
	/// "@mod__extends"). Written from its callers (the class model provider, ExtendsPropertyFactory,
	/// 055's ModelExporter reading the list; 052's ExtendsTextPropertyPerformer20 stands on its base).
	/// </summary>
	public class ExtendsTextPropertyPerformer : CombinedPropertyPerformer
	{
		public ExtendsTextPropertyPerformer() : base("rc:design:GeneralizationLink", "$ExtendsText", null, false)
		{
		}
	}

	/// <summary>
	/// A class's "$ImplementsText": the qualified names, comma separated, of the interfaces its
	/// implementation links point to, as ImplementsEditor chooses them; setting the list makes and
	/// drops the links ("@mod__implements" kept as for extends). Written from its callers (the
	/// class model provider, the class property provider; 052's ImplementsTextPropertyPerformer20
	/// stands on its base).
	/// </summary>
	public class ImplementsTextPropertyPerformer : CombinedPropertyPerformer
	{
		public ImplementsTextPropertyPerformer() : base("rc:design:ImplementationLink", "$ImplementsText", null, false)
		{
		}
	}
}

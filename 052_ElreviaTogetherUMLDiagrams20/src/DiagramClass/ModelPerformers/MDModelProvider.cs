using Elrevia.Together.OpenAPI3.ModuleManager.Basics;

namespace Elrevia.Together.UMLDiagrams20.DiagramClass.ModelPerformers
{
	/// <summary>
	/// The class diagram 2.0 itself (metaclass ClassDiagram20), under the registration class its
	/// module's create diagram action and diagram provider name.
	/// </summary>
	internal class DiagramClass20Data : DiagramMetaData
	{
		public DiagramClass20Data() : base("ClassDiagram20", "rc:Design Class Diagram 20")
		{
		}
	}

	/// <summary>
	/// The class's generalization and association links (Class20Data's outgoing links, which the
	/// module's model provider gives create, link and property performers).
	/// </summary>
	internal class Generalization20Data : LinkMetaData
	{
		public Generalization20Data() : base("Generalization20", "Generalization20")
		{
		}
	}

	internal class KernelAssociation20Data : LinkMetaData
	{
		public KernelAssociation20Data() : base("KernelAssociation20", "KernelAssociation20")
		{
		}
	}

	/// <summary>
	/// Metadata provider of the class diagram 2.0 (loaded by its module at preload): the diagram,
	/// its links, and the project, design package and class data of ModelDataProvider.cs.
	/// </summary>
	internal class MDModelProvider : ModelExtensionProvider
	{
		public MDModelProvider(string group) : base(group)
		{
			addMetaData(new Class20Data());
			addMetaData(new Generalization20Data());
			addMetaData(new KernelAssociation20Data());
			addMetaData(new DiagramClass20Data());
			addMetaData(new ProjectData());
			addMetaData(new DesignPackageData());
		}
	}
}

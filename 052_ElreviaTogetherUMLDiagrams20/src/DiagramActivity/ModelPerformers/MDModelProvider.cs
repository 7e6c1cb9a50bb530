/*
 * Registers the activity diagram's metadata descriptors with the model extension provider base,
 * which also receives the group string passed to the constructor. The constructor does all the
 * work, adding one new data object each for the activity, partition, parameter, actions, control
 * nodes, pins, object nodes, flow and behavior links, the diagram itself, the project and the
 * design package.
 */
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Paste;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Link;
using Elrevia.Together.ModelBasics.DesignPerformers;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Properties;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Update;
using Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Create;
using Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers.Delete;

namespace Elrevia.Together.UMLDiagrams20.DiagramActivity.ModelPerformers
{
	/// <summary>
	/// Metodata provider for the activity diagram 
	/// </summary>
	class MDModelProvider : Elrevia.Together.OpenAPI3.ModuleManager.Basics.ModelExtensionProvider
	{
		public MDModelProvider(string group):base(group)
		{
			// Each addMetaData call hands a fresh instance to the base class; since this happens
			// in the constructor, every descriptor is registered as soon as the provider exists,
			// with no separate setup call needed.
			addMetaData(new Activity20Data());
			addMetaData(new ActivityPartition20Data());
			addMetaData(new ActivityParameter20Data());
			addMetaData(new Action20Data());
			addMetaData(new ActivityInitial20Data());
			addMetaData(new ActivityFinal20Data());
			addMetaData(new ActivityDecision20Data());
			addMetaData(new ActivityMerge20Data());
			addMetaData(new ActivityFork20Data());
			addMetaData(new ActivityJoin20Data());
			addMetaData(new ActivityFlowFinal20Data());
			addMetaData(new ControlFlowLink20Data());
			addMetaData(new InputPin20Data());
			addMetaData(new OutputPin20Data());
			addMetaData(new ValuePin20Data());
			addMetaData(new ObjectFlowLink20Data());
			addMetaData(new Datastore20Data());
			addMetaData(new CentralBuffer20Data());
			addMetaData(new AcceptEventAction20Data());
			addMetaData(new AcceptTimeEventAction20Data());
			addMetaData(new SendSignalAction20Data());
			addMetaData(new ObjectNode20Data());
			addMetaData(new TransformationBehaviorLink20Data());
			addMetaData(new SelectionBehaviorLink20Data());
			addMetaData(new ContainedNodeLink20Data());
			addMetaData(new DiagramActivity20Data());
			addMetaData(new ProjectData());
			addMetaData(new DesignPackageData());
		}
	}
}

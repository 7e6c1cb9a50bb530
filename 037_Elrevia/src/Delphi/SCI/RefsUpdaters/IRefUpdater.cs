/*
 * Hooks for keeping references up to date when classes or namespaces are deleted or renamed;
 * renaming has before and after calls.
 */
using Elrevia.SCI;
namespace Elrevia.Delphi.SCI.RefsUpdaters
{
	internal interface IRefUpdater
	{
		void OnBeforeDelete(SciClass sciClass);
		void OnBeforeDelete(SciNamespace sciNamespace);
		void OnBeforeRename(SciClass sciClass);
		void OnRenamed(SciClass sciClass);
		void OnBeforeRename(SciNamespace sciNamespace);
		void OnRenamed(SciNamespace sciNamespace);
	}
}

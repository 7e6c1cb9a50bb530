using Elrevia.SCI;

namespace Elrevia.CSharp.SCI.RefsUpdaters
{
	/// <summary>
	/// Keeps the references to a class or namespace right while it is renamed or deleted: they
	/// are collected before, and set again (or dropped) after.
	/// </summary>
	internal interface IRefUpdater
	{
		void OnBeforeDelete(SciClass sciClass);
		void OnBeforeDelete(SciNamespace sciNamespace);
		void OnBeforeRename(SciNamespace sciNamespace);
		void OnRenamed(SciNamespace sciNamespace);
		void OnBeforeRename(SciClass sciClass);
		void OnRenamed(SciClass sciClass);
	}
}

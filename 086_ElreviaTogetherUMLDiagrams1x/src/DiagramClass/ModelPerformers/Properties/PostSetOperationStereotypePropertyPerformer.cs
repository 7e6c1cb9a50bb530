using Elrevia.Together.UMLDiagrams1x.Common.ModelPerformers;

namespace Elrevia.Together.UMLDiagrams1x.DiagramClass.ModelPerformers.Properties
{
	/// <summary>
	/// After an operation's "@stereotype" is set (OperationStereotypeEditor: constructor,
	/// destructor, update, query, external), the operation and its dependants are refreshed as after
	/// its name (PostPropertyRefreshDependantsPerformer), so the operation's meta type and the
	/// compartments that show operations and constructors apart (ClassViewmap, InterfaceShape)
	/// follow the new stereotype. Written from its callers (the class model provider registering it
	/// for "@stereotype" of operations).
	/// </summary>
	public class PostSetOperationStereotypePropertyPerformer : PostPropertyRefreshDependantsPerformer
	{
	}
}

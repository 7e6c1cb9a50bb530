using EnvDTE;

namespace Elrevia.SCI.VS
{
	/// <summary>
	/// The members of a namespace, a type or a project's code model as the model walks them. The
	/// code model already gives each member with its parent and language, so the members are
	/// handed on as they are.
	/// </summary>
	internal static class NamespaceElement2
	{
		internal static CodeElements WrapElements(CodeElements members, object parent, string language)
		{
			return members;
		}
	}
}

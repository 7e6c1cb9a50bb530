/*
 * A directive with its Text, an IncludingFile, and its own CanDelete and Delete declarations.
 */
namespace Elrevia.SCI
{
	public interface SciIncludeDirective : SciDirective, SciObject
	{
		string Text { get; }
		SciFile IncludingFile { get; }
		bool CanDelete();
		void Delete();
	}
}

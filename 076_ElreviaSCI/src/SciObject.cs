/*
 * The base contract of all model objects: language, project, file, scope, text span and user data,
 * plus copy, cut, delete and replace. Cut, delete and replace each have a matching Can query.
 */
namespace Elrevia.SCI
{
	public interface SciObject
	{
		string Language { get; }
		SciProject Project { get; }
		SciFile ContainingFile { get; }
		SciScope ContainingScope { get; }
		SciTextPositions Positions{get;}
		string GetText();
		bool ReadOnly { get; }
		SciUserData UserData { get; }
		
		SciObject Copy();
		SciObject Cut();
		bool CanCut();
		void Delete();
		bool CanDelete();
		SciObject Replace( SciObject newObj );
		bool CanReplace( SciObject newObj );
	}
}

/*
 * Lookup and services for one project: finders by qualified name, its language, name, kind and
 * root namespace, blueprint matching for a member, the policy setter, and per-project factories
 * and helper.
 */
namespace Elrevia.SCI
{
	public interface SciProject
	{
		/// <summary>
		/// There are three class finders: FindClass with or without a findInDependencies flag, and
		/// FindKnownClass, and each takes a qualified name.
		/// </summary>
		SciClass FindClass( string qualifiedName );
		SciClass FindKnownClass( string qualifiedName );
		SciClass FindClass( string qualifiedName, bool findInDependencies );
		SciMember FindMember( string qualifiedName );
		SciNamespace FindNamespace( string qualifiedName );

		SciElement FindElement( string qualifiedName );
		SciFile FindFile( string qualifiedName );
		SciFile GetFile( string qualifiedName );

		string Language { get; }
		string Name { get; }
		SciProjectKind Kind { get; }
		SciNamespace RootNamespace { get; }
		
		SciBlueprint MatchBlueprints( SciMember member );

		SciFactory GetFactory();
		SciGenericFactory GetGenericFactory();
		SciLanguageHelper GetLanguageHelper();

		void SetSciPolicy( SciPolicy policy );
	}
}

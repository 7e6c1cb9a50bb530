namespace Elrevia.SCI
{
  public interface SciProject
  {
    /// <summary>
    /// Language is a plain string, not an enum. SciLanguage holds the string keys for languages.
    /// </summary>
    string         Language { get;}
    string         Name { get;}
    SciProjectKind Kind { get;}
    SciClass       FindClass (string qualifiedName);
	SciClass	   FindKnownClass (string qualifiedName);
    SciMember      FindMember (string qualifiedName);
    SciNamespace   FindNamespace (string qualifiedName);
    SciFile        FindFile (string qualifiedName);
    SciFile		   GetFile (string qualifiedName); // In VBNet File Name does not matches with the Content. The API shield use this const and optimized
    SciNamespace   RootNamespace { get;}
    SciBlueprint   MatchBlueprints (SciMember member);   
    SciFactory     GetFactory();
    SciGenericFactory GetGenericFactory();
    SciLanguageHelper GetLanguageHelper();
  }

}

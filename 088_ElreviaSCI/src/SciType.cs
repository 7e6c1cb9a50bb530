/*
 * Type reference with canonical text, kind, base type and array rank, tests for void, array and
 * null, and text settable after CanSetText.
 */
namespace Elrevia.SCI 
{
  public interface SciType : SciReference
  {


    // Readonly properties
    string               CanonicalText { get;}
    SciTypeKind          Kind { get;}
    SciType              BaseType { get;}
    int                  ArrayRank { get;}

    // Methods
    string                      GetCanonicalText();
	bool         CanSetText (string text);
	void         SetText (string text);
    bool                        isVoid();
    bool                        isArray();
    bool                        isNull();

  }




}

/*
 * A SciFile singleton with no content behind it. Its name and qualified name are FAKE, its
 * language is msil and its time stamp is 0. Every enumeration, object, position, text, project and
 * containing item is null. canSetName, containsString and every can-check return false. isDeleted,
 * isReadOnly, isSource, isCompiled and isTemporary return true. Setters, visitors and delete do
 * nothing. Because isDeleted is true, PreviewTree skips opening it.
 */
using com.elrevia.tg.sci;
using com.elrevia.tg.sci.enums;
using com.elrevia.tg.sci.visitor;

namespace Elrevia.Together.Refactoring.Manager.Sfu
{
  class FakeFile : SciFile
  {
    private static SciFile _instance = null;
    static public SciFile Instance
    {
      get
      {
        // Created on first read and shared from then on.
        if (_instance == null)
          _instance = new FakeFile();
        return _instance;
      }
    }


    #region SciFile Members

    public string getName()
    {
      return "FAKE";
    }

    public void setName(string name)
    {
    }

    public bool canSetName(string name)
    {
      return false;
    }

    public string getQualifiedName()
    {
      return "FAKE";
    }

    /// <summary>
    /// Null, not an empty enumeration; callers must check before iterating.
    /// </summary>
    public SciClassEnumeration classes()
    {
      return null;
    }

    public SciObject getObjectAtPosition(int offset)
    {
      return null;
    }

    public SciObject getObjectAtPosition(int level, int offset)
    {
      return null;
    }

    public long getTimeStamp()
    {
      return 0;
    }

    public bool containsString(string sample)
    {
      return false;
    }

    public bool isSource()
    {
      return true;
    }

    public bool isCompiled()
    {
      return true;
    }

    public bool isTemporary()
    {
      return true;
    }

    public SciElementEnumeration declaredElements()
    {
      return null;
    }

    #endregion

    #region SciScope Members

    /// <summary>
    /// No visitor callbacks are ever made.
    /// </summary>
    public void visitReferences(SciReferenceVisitor visitor)
    {
    }

    public void visitReferences(SciReferenceVisitor visitor, SciElement referencedElement)
    {
    }

    public void visitExpressions(SciExpressionVisitor visitor)
    {
    }

    public void visitExpressions(SciExpressionVisitor visitor, int expressionKind)
    {
    }

    public void visitStatements(SciStatementVisitor visitor)
    {
    }

    public void visitStatements(SciStatementVisitor visitor, int statementKind)
    {
    }

    

    #endregion

    #region SciContainer Members

    public bool isDeleted()
    {
      return true;
    }

    public SciObjectEnumeration objects()
    {
      return null;
    }

    /// <summary>
    /// Accepts nothing: paste returns null, and canPaste reports false.
    /// </summary>
    public SciObject paste(SciObject obj, SciObject anchor, bool before)
    {
      return null;
    }

    public bool canPaste(SciObject obj, SciObject anchor, bool before)
    {
      return false;
    }

    #endregion

    #region SciObject Members

    public string getLanguage()
    {
      return "msil";
    }

    public SciFile getContainingFile()
    {
      return null;
    }

    public SciScope getContainingScope()
    {
      return null;
    }

    public SciTextPositions getPositions()
    {
      return null;
    }

    public string getText()
    {
      return null;
    }

    public bool isReadOnly()
    {
      return true;
    }

    public SciObject copy()
    {
      return null;
    }

    public SciObject cut()
    {
      return null;
    }

    public bool canCut()
    {
      return false;
    }

    public void delete()
    {

    }

    public bool canDelete()
    {
      return false;
    }

    public SciObject replace(SciObject newObject)
    {
      return null;
    }

    public bool canReplace(SciObject newObject)
    {
      return false;
    }

    /// <summary>
    /// Values are not stored, so getUserProperty returns null for every key.
    /// </summary>
    public void setUserProperty(object key, object val)
    {
    }

    public object getUserProperty(object key)
    {
      return null;
    }

    #endregion

    #region SciScopedElement Members

    /// <summary>
    /// No owning project; code that reads the project must handle null.
    /// </summary>
    public SciProject getProject()
    {
      return null;
    }

    #endregion
  }
}

/*
 * Serves as a base for objects without source text and implements two object interfaces:
 * Elrevia.SCI.SciObject and com.elrevia.tg.sci.SciObject, which uses lower-case, get-prefixed
 * names. Each com.elrevia.tg.sci method is a thin adapter. It calls the matching Elrevia.SCI
 * member through AsSciObject, then casts or wraps the result into the com.elrevia.tg.sci type.
 * Because the call goes through an interface reference, a subclass that re-implements
 * Elrevia.SCI.SciObject makes both interfaces work from that single implementation.
 */
using System;
using com.elrevia.tg.sci;

namespace Elrevia.SCI.Impl.Common.NonSource {
  public class ObjectBase : Elrevia.SCI.SciObject, com.elrevia.tg.sci.SciObject {
    readonly SciProject project;
    public ObjectBase(SciProject project_) {
      project=project_;
    }

    #region SciObject Members

    string Elrevia.SCI.SciObject.Language
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Elrevia.SCI.SciProject Elrevia.SCI.SciObject.Project
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Elrevia.SCI.SciFile Elrevia.SCI.SciObject.ContainingFile
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Elrevia.SCI.SciScope Elrevia.SCI.SciObject.ContainingScope
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Elrevia.SCI.SciTextPositions Elrevia.SCI.SciObject.Positions
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    string Elrevia.SCI.SciObject.GetText() {
      throw new Exception("The method or operation is not implemented.");
    }

    bool Elrevia.SCI.SciObject.ReadOnly
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Elrevia.SCI.SciUserData Elrevia.SCI.SciObject.UserData
    {
      get { throw new Exception("The method or operation is not implemented."); }
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Copy() {
      throw new Exception("The method or operation is not implemented.");
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Cut() {
      throw new Exception("The method or operation is not implemented.");
    }

    bool Elrevia.SCI.SciObject.CanCut() {
      throw new Exception("The method or operation is not implemented.");
    }

    void Elrevia.SCI.SciObject.Delete() {
      throw new Exception("The method or operation is not implemented.");
    }

    bool Elrevia.SCI.SciObject.CanDelete() {
      throw new Exception("The method or operation is not implemented.");
    }

    Elrevia.SCI.SciObject Elrevia.SCI.SciObject.Replace(Elrevia.SCI.SciObject newObj) {
      throw new Exception("The method or operation is not implemented.");
    }

    bool Elrevia.SCI.SciObject.CanReplace(Elrevia.SCI.SciObject newObj) {
      throw new Exception("The method or operation is not implemented.");
    }

    #endregion

    /// <summary>
    /// Casts this to the Elrevia.SCI interface so that calls can reach its explicitly implemented
    /// members, which a plain this reference cannot. Interface dispatch also picks up any
    /// re-implementation in a subclass.
    /// </summary>
    Elrevia.SCI.SciObject AsSciObject { get { return this; } }

    #region com.elrevia.tg.sci.SciObject Members
    bool com.elrevia.tg.sci.SciObject.isReadOnly() {
      return AsSciObject.ReadOnly;
    }

    /// <summary>
    /// Return values are cast, not converted. The object returned by the Elrevia.SCI member must
    /// also implement the com.elrevia.tg.sci interface, or an InvalidCastException is thrown.
    /// </summary>
    com.elrevia.tg.sci.SciProject com.elrevia.tg.sci.SciObject.getProject() {
      return (com.elrevia.tg.sci.SciProject)(AsSciObject.Project);
    }

    com.elrevia.tg.sci.SciFile com.elrevia.tg.sci.SciObject.getContainingFile() {
      return (com.elrevia.tg.sci.SciFile)(AsSciObject.ContainingFile);
    }

    /// <summary>
    /// User properties use the same UserData storage as the Elrevia.SCI side. A value set through
    /// setUserProperty is therefore visible through the UserData indexer, and the reverse.
    /// </summary>
    object com.elrevia.tg.sci.SciObject.getUserProperty(object key) {
      return AsSciObject.UserData[key];
    }

    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.replace(com.elrevia.tg.sci.SciObject newObject) {
      // The argument is cast the other way, so newObject must also implement
      // Elrevia.SCI.SciObject. The same holds for canReplace.
      return (com.elrevia.tg.sci.SciObject)(AsSciObject.Replace((Elrevia.SCI.SciObject)newObject));
    }

    com.elrevia.tg.sci.SciScope com.elrevia.tg.sci.SciObject.getContainingScope() {
      return (com.elrevia.tg.sci.SciScope)(AsSciObject.ContainingScope);
    }

    bool com.elrevia.tg.sci.SciObject.canDelete() {
      return AsSciObject.CanDelete();
    }

    void com.elrevia.tg.sci.SciObject.delete() {
      AsSciObject.Delete();
    }

    void com.elrevia.tg.sci.SciObject.setUserProperty(object key, object value) {
      AsSciObject.UserData[key] = value;
    }

    bool com.elrevia.tg.sci.SciObject.canReplace(com.elrevia.tg.sci.SciObject newObject) {
      return AsSciObject.CanReplace((Elrevia.SCI.SciObject)newObject);
    }

    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.copy() {
      return (com.elrevia.tg.sci.SciObject)(AsSciObject.Copy());
    }

    bool com.elrevia.tg.sci.SciObject.canCut() {
      return AsSciObject.CanCut();
    }

    com.elrevia.tg.sci.SciTextPositions com.elrevia.tg.sci.SciObject.getPositions() {
      // Positions are the one result wrapped rather than cast. A new JTextPositions is built
      // around the Elrevia.SCI positions on every call.
      return new JTextPositions(AsSciObject.Positions);
    }

    com.elrevia.tg.sci.SciObject com.elrevia.tg.sci.SciObject.cut() {
      return (com.elrevia.tg.sci.SciObject)(AsSciObject.Cut());
    }

    string com.elrevia.tg.sci.SciObject.getText() {
      return AsSciObject.GetText();
    }

    string com.elrevia.tg.sci.SciObject.getLanguage() {
      return AsSciObject.Language;
    }
    #endregion
  }
}

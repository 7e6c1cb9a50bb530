/*
 * Stands in for an interface member specifier that has no source text. It carries only the
 * project, which is handed on to ObjectBase, and the SciMember it was created for.
 */
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.NonSource;

namespace Elrevia.SCI.Impl.Common.NonSource {
  public class InterfaceMemberSpecifierStub : ObjectBase, SciInterfaceMemberSpecifier {

    /// <summary>
    /// Set once in the constructor and exposed as a public read-only field, so holders of the stub
    /// can reach the specified member directly.
    /// </summary>
    public readonly SciMember member;
    public InterfaceMemberSpecifierStub(SciProject project, SciMember member_) : base(project) {
      member=member_;
    }

    #region SciInterfaceMemberSpecifier Members

    SciReference SciInterfaceMemberSpecifier.Interface {
      get { throw new System.Exception("The method or operation is not implemented."); }
    }

    SciReference SciInterfaceMemberSpecifier.Member {
      get { throw new System.Exception("The method or operation is not implemented."); }
    }

    void SciInterfaceMemberSpecifier.SetText(string text) {
      throw new System.Exception("The method or operation is not implemented.");
    }

    bool SciInterfaceMemberSpecifier.CanSetText(string text) {
      throw new System.Exception("The method or operation is not implemented.");
    }

    SciElement SciInterfaceMemberSpecifier.Owner {
      get { throw new System.Exception("The method or operation is not implemented."); }
    }

    #endregion
  }
}

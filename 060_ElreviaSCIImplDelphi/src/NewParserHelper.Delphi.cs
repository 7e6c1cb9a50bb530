/*
 * Adapts the Delphi parser to the common parse interfaces. Parse asks the project's parse manager
 * for the compile unit node and directives and returns them in a PR result, with the root wrapped
 * in DelphiNodeWraper. The Convert pair wraps and unwraps single nodes, and ConvertAll and
 * ConvertBack do the same for whole lists. The validity checks pass their work on to SciHelper.
 */
using System;
using Elrevia.SCI.Impl.Common;
using Elrevia.Delphi;
using Elrevia.Studio.Delphi;
using Elrevia.Studio.Delphi.STAPI;

namespace Elrevia.SCI.Impl.Delphi
{

  static class NewParserHelper
  {
    #region public methods

    internal static IParseResult Parse(DelphiProject dp, string filename, string text, string[] defines)
    {
      System.Collections.IList directives;
      // The directives come back through the out parameter and are stored as they are; the root
      // node is cast to Node and then wrapped.
      var ret = new PR {rootNode = Convert((Elrevia.Delphi.Node)dp.DeepNodeGate.ParseManager.GetCompileUnitNode(filename, text, out directives)), directives = directives};
      return ret;
    }
    /// <summary>
    /// An error of a parse (the parser's Elrevia.Studio.Languages.Error): the line it stands on
    /// and its text.
    /// </summary>
    internal static int GetErrorStart(object o)
    {
      return ((Elrevia.Studio.Languages.Error)o).Start.Line;
    }

    internal static string GetErrorText(object o)
    {
      return ((Elrevia.Studio.Languages.Error)o).Text;
    }

    /// <summary>
    /// Unwrapping only works for nodes made by this helper; any other INode implementation makes
    /// the cast throw InvalidCastException. Null in gives null out.
    /// </summary>
    internal static Elrevia.Delphi.Node Convert(Common.INode o)
    {
      if (o == null)
        return null;
      else
        return ((DelphiNodeWraper)o).node;
    }

    /// <summary>
    /// Each call allocates a new wrapper, so two wrappers of the same node are distinct objects
    /// that still compare equal through the Equals override.
    /// </summary>
    internal static INode Convert(Elrevia.Delphi.Node o)
    {      
      if (o == null)
        return null;
      else
        return new DelphiNodeWraper(o);
    }

    internal static System.Collections.IList ConvertAll(System.Collections.IEnumerable list)
    {
      // Each item must be a Node; the mapped result is cast to IList, and null items stay null
      // through Convert.
      return (System.Collections.IList)AlgUtil.Map(list, new AlgUtil.To(delegate (Object obj) { return Convert((Elrevia.Delphi.Node)obj); }));
    }

    internal static System.Collections.IEnumerable ConvertBack(System.Collections.IEnumerable list)
    {
      return (System.Collections.IList)AlgUtil.Map(list, new AlgUtil.To(delegate (Object obj) { return Convert((INode)obj); }));
    }
    #endregion

    #region private methods
    internal static bool IsValidId(string name)
    {
      return SciHelper.IsValidId(name);
    }

    internal static bool IsValidQualifiedId(string text)
    {
      return SciHelper.IsValidId(text);
    }

    internal static string ToVerbatim(string qn)
    {
      // Returns the name unchanged.
      return qn;
    }
    internal static Elrevia.Delphi.NodeList ParseParameterListText(string text)
    {
      // The list is rejected as a whole, with null, if any formal parameter lacks a name or has a
      // type name of kind Unknown; nodes of any other kind are not checked.
      var nl = SciHelper.ParseParameterListText(text);
      foreach (Node n in nl)
      {
        switch (n.kind)
        {
          case Node.Kind.FormalParam:
            var fp = (FormalParamNode)n;
            if (fp == null || fp.name == null)
              return null;
            if (fp.typeName.kind == Node.Kind.Unknown)
              return null;
            break;
        }
      }
      return nl;
    }
    internal static bool IsValidAttributesText(string newText)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    internal static bool IsValidTypeText(string text)
    {
      return SciHelper.IsValidTypeText(text);
    }
    #endregion

    #region Parse results
    private class DelphiNodeWraper : Common.INode
    {
      public readonly Elrevia.Delphi.Node node;
      public DelphiNodeWraper(Node o)
      {
        node = o;
      }
      /// <summary>
      /// Two wrappers are equal when their wrapped nodes are equal, and GetHashCode uses the same
      /// node, so wrappers behave consistently as keys in hashed collections.
      /// </summary>
      public override bool Equals(object obj)
      {
        DelphiNodeWraper o = (obj as DelphiNodeWraper);
        return (o != null) && node.Equals(o.node);
      }
      public override int GetHashCode()
      {
        return node.GetHashCode();
      }
    }
    /// <summary>
    /// Comments and errors are never collected: each read of Coments or Errors returns a new empty
    /// ArrayList, so anything added to it is lost. Directives returns the stored list itself.
    /// </summary>
    private class PR : IParseResult
    {
      public INode rootNode;
      public System.Collections.IList directives;

      Common.INode IParseResult.RootNode
      {
        get { return rootNode; }
      }

      System.Collections.IList IParseResult.Coments
      {
        get { return new System.Collections.ArrayList(); }
      }

      System.Collections.IList IParseResult.Errors
      {
        get { return new System.Collections.ArrayList(); }
      }

      System.Collections.IList IParseResult.Directives
      {
        get { return directives; }
      }    
    }
    #endregion
  }
}//end namespace Elrevia.SCI.Impl.Delphi

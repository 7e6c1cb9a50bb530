/*
 * Builds text signatures for source members, so that members can be told apart by name, generic
 * arity and parameter types. GetSignature picks a format from the element kind reported by the
 * helper. parametersSignature renders each parameter's type as NodedType canonical text. Both
 * methods expect the scope to be a source object whose containing file is a SourceFile.
 */
using System;
using System.Text;
using Elrevia.SCI;
using Elrevia.SCI.Impl.Common.Source;
using System.Collections;

namespace Elrevia.SCI.Impl.Common {
  public class NodeUtil {
    /// <summary>
    /// Any element kind not handled by the switch below gives null.
    /// </summary>
    public static string GetSignature(INode n, SciScope s, Helper h) {
      SciElementKind sk=h.Identification.GetKind(n);
      switch(sk) {
        case SciElementKind.Method:
          string name1=h.Characteristics.GetName(n);
          int count1=AlgUtil.Count(h.ChildPerformer.GenericParameters(n));
          // The signature records generic arity, not type parameter names: a method with two type
          // parameters gets "<2>" and a non-generic one gets nothing.
          string generic1=count1>0 ? "<"+count1+">" : string.Empty;
          string ps=parametersSignature(n, s, h);
          SciPropertiesAsFlags pf=(SciPropertiesAsFlags)h.Characteristics.GetProperties(n);
          // The "static" suffix separates a static method from an instance method with the same
          // name and parameters. Foo(int) declared static yields Foo, the parenthesised parameter
          // text, then static.
          if ((pf&SciPropertiesAsFlags.Clr_Static)!=0) {
            return name1+generic1+'('+ps+')'+"static";
          }
          else {
            return name1+generic1+'('+ps+')';
          }
        case SciElementKind.Constructor:
        case SciElementKind.Destructor:
          string name2=h.Characteristics.GetName(n);
          int count=AlgUtil.Count(h.ChildPerformer.GenericParameters(n));
          string generic=count>0 ? "<"+count+">" : string.Empty;
          string ps1=parametersSignature(n, s, h);
          return name2+generic+'('+ps1+')';
        case SciElementKind.Property:
          // Only VB.NET properties, and Delphi properties with at least one parameter, carry a
          // bracketed parameter list. Every other property is identified by its name alone.
          if (!(((SciObject)s).Language.Equals("vbnet") || (((SciObject)s).Language.Equals("delphi") &&
            h.ChildPerformer.Parameters(n).GetEnumerator().MoveNext()))) { //Neither VB.NET nor an array property in Delphi?
            string name3=h.Characteristics.GetName(n);
            return name3;
          }
          string name5=h.Characteristics.GetName(n);
          string ps3=parametersSignature(n, s, h);
          return name5+'['+ps3+']';
        case SciElementKind.Field:
        case SciElementKind.Event:
          string name6=h.Characteristics.GetName(n);
          return name6;
        case SciElementKind.Indexer:
          string name4=h.Characteristics.GetName(n);
          string ps2=parametersSignature(n, s, h);
          return name4+'['+ps2+']';
      }
      return null;
    }

    public static string parametersSignature(INode n, SciScope s, Helper h) {
      IEnumerable parameters=h.ChildPerformer.Parameters(n);
      return parametersSignature(parameters, s, h);
    }
    internal static string parametersSignature(IEnumerable parameters, SciScope s, Helper h) {
      StringBuilder b=new StringBuilder();
      // Parameters are joined with commas in declaration order. An empty list gives an empty
      // string, so a parameterless method renders as Name().
      foreach (INode param in parameters) {
        INode typenode=h.Characteristics.GetTypeNode(param);
        // The type node is wrapped in a NodedType bound to the scope's file and the scope itself,
        // so its canonical text is computed in that context. The casts throw InvalidCastException
        // if the scope is not a source object.
        NodedType nt=new NodedType(typenode, (SourceFile)((SciObject)s).ContainingFile, (SourceObjectBase)s);
        nt.AdjustNode(typenode);
        string ptext = ((SciType)nt).GetCanonicalText();
        if (b.Length!=0) {
          b.Append(',');
        }
        SciPropertiesAsFlags paramFlags=h.Characteristics.GetProperties(param);
        // The passing mode is a prefix on the type text, so a by-ref int gives "ref@" followed by
        // the canonical text, which differs from a plain int parameter.
        if (SourceElement.HaveProperty(paramFlags, SciProperty.Parameter_ByRef))
          b.Append("ref@");
        if (SourceElement.HaveProperty(paramFlags, SciProperty.Parameter_Out))
          b.Append("out@");
        b.Append(ptext);
      }
      return b.ToString();
    }
  }
}

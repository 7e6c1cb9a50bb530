/*
 * Declares edits on an EnvDTE CodeNamespace: renaming, pasting a class, adding nested types and
 * removing the declaration. RemoveNamespaceDeclaration hands back a TextRangeEditor instead of a
 * code element.
 */
using EnvDTE;

using Elrevia.SCI.VS.LIB;
using Elrevia.SCI;

interface ICodeNamespaceEditor
{
  CodeElement SciNamespasePasteSciClass(CodeNamespace codeNamespace, string value);
  TextRangeEditor RemoveNamespaceDeclaration(CodeNamespace cn);
  void SetName(CodeNamespace codeNamespace, string oldQN, string value);
  CodeElement AddClass(CodeNamespace cn, string name);
  CodeElement AddInterface(CodeNamespace cn, string name);
  CodeElement AddDelegate(CodeNamespace cn, string name, bool isProcedure);
  CodeElement AddEnum(CodeNamespace cn, string name);
  CodeElement AddStruct(CodeNamespace cn, string name);
  CodeElement AddModule(CodeNamespace cn, string name);
}

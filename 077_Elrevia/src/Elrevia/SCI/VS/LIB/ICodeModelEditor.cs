/*
 * Declares a kind enum for type declarations and an editor contract over the Visual Studio EnvDTE
 * code model. Every operation takes the element to change as its first argument, so an
 * implementation needs no current-target state. Member-adding methods return the new CodeElement,
 * so callers can keep editing it.
 */
using System;
using EnvDTE;

using Elrevia.SCI.VS.LIB;
using Elrevia.SCI;

namespace Elrevia.SCI.VS.LIB
{
  public enum TypeKind { Unknown, Interface, Enum, Struct, Class, Delegate }
}

interface ICodeModelEditor
{
  #region Actions
  void SetName(CodeType codeClass, string newName);
  void SciInheritanceListPasteInheritanse(CodeType codeClass, string value, int position);
  CodeElement SciClassPasteSciMember(CodeType codeType, string value);
  #endregion
  #region Handle inheritence
  /// <summary>
  /// The constructor kind is an EnvDTE vsCMFunction value, and structs have their own entry point.
  /// </summary>
  CodeElement AddCtor(CodeType codeClass, vsCMFunction ctorKind);
  CodeElement AddCtorToStruct(CodeType codeClass, vsCMFunction ctorKind);
  string GetInheritancesText(CodeType codeType);
  void RemoveInheritance(CodeType where, string what);
  bool HasProperty(CodeType codeFunction, SciProperty property);
  void SetProperty(CodeType codeFunction, SciProperty property);
  void ClearProperty(CodeType codeFunction, SciProperty property);
  #endregion
  #region Add code elements
  CodeElement AddClass(CodeType codeClass, string name);
  CodeElement AddDelegate(CodeType codeClass, string name, bool isProcedure);
  CodeElement AddEnum(CodeType codeClass, string name);
  CodeElement AddInterface(CodeType codeClass, string name);
  CodeElement AddStruct(CodeType codeClass, string name);
  CodeElement AddProperty(CodeType codeClass, string name);
  /// <summary>
  /// Interface members are added through CodeInterface-typed overloads rather than the general
  /// CodeType ones.
  /// </summary>
  CodeElement AddPropertyTonterface(CodeInterface codeClass, string name);
  CodeElement AddVariable(CodeType codeClass, string name);
  CodeElement AddFunction(CodeType codeClass, vsCMFunction funcKind, string name);
  CodeElement AddIndexer(CodeType codeClass, string name);
  CodeElement AddEvent(CodeType codeClass, string name);
  CodeElement AddEventAsProperty(CodeType codeClass, string name);
  CodeElement AddIndexerToInterface(CodeInterface codeClass, string name);
  CodeElement AddFunctionToInterface(CodeInterface codeClass, vsCMFunction funcKind, string name);
  /// <summary>
  /// Access is passed as an SciProperty, the same type HasProperty, SetProperty and ClearProperty
  /// use.
  /// </summary>
  void SetAccessModifier(CodeType codeType, SciProperty access);
  #endregion
}

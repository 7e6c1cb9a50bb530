/*
 * Declares top-level additions to an EnvDTE FileCodeModel, each returning the specific created
 * type; modules come back as CodeClass.
 */
using EnvDTE;
using Elrevia.SCI;

interface IFileCodeModelEditor
{
  CodeClass AddClass(FileCodeModel fcm, string name);
  CodeEnum AddEnum(FileCodeModel fcm, string name);
  CodeDelegate AddDelegate(FileCodeModel fcm, string name, bool isProcedure);
  CodeInterface AddInterface(FileCodeModel fcm, string name);
  CodeNamespace AddNamespace(FileCodeModel fcm, string name);
  CodeStruct AddStructure(FileCodeModel fcm, string name);
  CodeClass AddModule(FileCodeModel fcm, string name);
}

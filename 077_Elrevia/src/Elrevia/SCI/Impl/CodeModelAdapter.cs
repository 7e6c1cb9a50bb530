/*
 * Adds top-level classes, interfaces, namespaces, structs, delegates and enums to a file through
 * its EnvDTE FileCodeModel and returns the new element. Each write sits between
 * EditSuppression.BeginEdit on the file's project item and EditSuppression.Resume in a finally
 * block, so Resume runs even when the code model throws. Structs are written as raw text and then
 * looked up again by kind, and a module request is rejected because C# has none.
 */
using EnvDTE;

using Elrevia.SCI;

namespace Elrevia.SCI.Impl
{
    class CodeModelAdapter : IFileCodeModelEditor
    {
        public CodeClass AddClass(FileCodeModel fcm, string name) {
            EditSuppression.BeginEdit(fcm.Parent); //lock
            try
            {
                CodeClass  r;
                // Position 0 places the class first among the file's elements, the two empty
                // arrays give it no bases or interfaces, and access is left to the language
                // default.
                r = fcm.AddClass(name, 0, new CodeClass[0], new CodeInterface[0], vsCMAccess.vsCMAccessDefault);

                return r;
            }
            finally
            {
                EditSuppression.Resume();
            }
        }

        public CodeInterface AddInterface(FileCodeModel fcm, string name) {
            EditSuppression.BeginEdit(fcm.Parent); //lock
            try
            {                                 
                CodeInterface r;
                r = fcm.AddInterface(name, 0, new CodeInterface[0],
                    vsCMAccess.vsCMAccessDefault);

                return r;
            }
            finally
            {
                EditSuppression.Resume();
            }
        }

        public CodeNamespace AddNamespace(FileCodeModel fcm, string name) {
            EditSuppression.BeginEdit(fcm.Parent); //lock
            try
            {
                return fcm.AddNamespace(name, 0);
            }
            finally
            {
                EditSuppression.Resume();
            }
        }

        public CodeStruct AddStructure(FileCodeModel fcm, string name) {
            EditSuppression.BeginEdit(fcm.Parent); //lock
            try
            {  
                TextDocument doc;
                // The struct goes in as text at the end of the document rather than through the
                // code model, so the file is opened in code view to reach its TextDocument.
                fcm.Parent.Open(EnvDTE.Constants.vsViewKindCode);
                doc = (TextDocument) fcm.Parent.Document.Object("TextDocument");
                doc.EndPoint.CreateEditPoint().Insert("struct "+name+"{}");
            }
            finally
            {
                EditSuppression.Resume();
            }
            // The new struct is found afterwards, outside the edit bracket, by kind. The last
            // struct among the file's top-level elements is returned, and null comes back when
            // there is none at top level, for example when every struct sits inside a namespace.
            CodeStruct res=null;
            foreach(CodeElement elm in fcm.CodeElements) {
                if(elm.Kind == vsCMElement.vsCMElementStruct) {
                    res = (CodeStruct)elm;
                }
            }
            return res;
        }

        public CodeDelegate AddDelegate(FileCodeModel fcm, string name, bool isProcedure) {
            EditSuppression.BeginEdit(fcm.Parent); //lock
            try
            {
                // isProcedure chooses a void return type, otherwise int.
                return fcm.AddDelegate(name, isProcedure ? vsCMTypeRef.vsCMTypeRefVoid : vsCMTypeRef.vsCMTypeRefInt, 0, vsCMAccess.vsCMAccessDefault);
            }
            finally
            {
                EditSuppression.Resume();
            }
        }

        /// <summary>
        /// A module is a VB type (VbElementAdder writes it); C# has none.
        /// </summary>
        public CodeClass AddModule(FileCodeModel fcm, string name) {
            throw new System.NotSupportedException("module not supported in csharp");
        }

        public CodeEnum AddEnum(FileCodeModel fcm, string name) {
            EditSuppression.BeginEdit(fcm.Parent); //lock
            try
            {
                // Unlike the other adders, the enum gets public access and null for its bases.
                return fcm.AddEnum(name, 0, null, vsCMAccess.vsCMAccessPublic);
            }
            finally
            {
                EditSuppression.Resume();
            }
        }
    }
}

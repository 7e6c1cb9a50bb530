using Elrevia.Studio.ToolsAPI;
using Elrevia.Studio.Interop;
using System.CodeDom;
using System.IO;
using System.Runtime.InteropServices;
namespace Elrevia.Studio.UnitTest
{
    /// <summary>
    /// Thin wrapper around the CodeDOM
    /// </summary>
	public class UnitTestUnit : IUnitTestUnit
    {
        #region Internal variables

        /// <summary>
        /// Elrevia DocumentManager module for the current document
        /// </summary>
        private IOTAModule                  mFAMCurrentModule  = null;

        /// <summary>
        /// Elrevia CodeDom wrapper
        /// </summary>
        private IOTACodeDomFile             mFAMFile           = null;

        /// <summary>
        /// DOM-like structure housing a parsed unit source code
        /// </summary>
        private CodeCompileUnit             mFAMDom            = null;

        /// <summary>
        /// Both collections stay null when the module, provider, code file or DOM can't be
        /// obtained, so callers must check for null.
        /// </summary>
        private ClassDeclCollection         mFAMClassDecls     = null;

        private NamespaceImportCollection   mFAMImports        = null;
        #endregion

        /// <summary>
        /// Parses the given unit into its namespace imports and class declarations
        /// </summary>
        public UnitTestUnit(string unitUnderTest)
        {
            // ----- Find a module for the current document
            // ----- OpenModule() will create a module if one doesn't already exist
            mFAMCurrentModule = UnitTestManager.ModuleServices.FindModule(unitUnderTest);
            // OpenModule is only tried for a file that exists on disk. Otherwise the unit yields
            // no classes or imports.
            if (mFAMCurrentModule == null && File.Exists(unitUnderTest))
              mFAMCurrentModule = UnitTestManager.ModuleServices.OpenModule(unitUnderTest);

            // ----- Just checking that we got the IOTAModule
            if (mFAMCurrentModule != null)
            {
                // ----- Get the IOTACodeDomProvider from the module
                IOTACodeDomProvider aFAMCodeDomProvider = null;
                // The module is released even if GetService throws. Nothing below reads the module
                // again, only the provider and the file obtained from it.
                try
                {
                    aFAMCodeDomProvider = (IOTACodeDomProvider) mFAMCurrentModule.GetService(typeof(IOTACodeDomProvider));
                }
                finally
                {
                    if (mFAMCurrentModule is IInteropModule)
                        Marshal.ReleaseComObject(mFAMCurrentModule);
                }
                // ----- Just checking that we got the IOTACodeDomProvider
                if (aFAMCodeDomProvider != null)
                {
                    // ----- Get the IOTACodeDomFile
                    mFAMFile = aFAMCodeDomProvider.CodeDomFile;
                }

                // ----- Get the CodeCompileUnit from the IOTACodeDomFile
                if (mFAMFile != null)
                {
                    mFAMDom = (CodeCompileUnit) mFAMFile.GetDom();

                    // ----- If every thing is OK with the DOM; proceed with data extraction
                    if (mFAMDom != null && mFAMDom.Namespaces != null)
                    {
                        // ----- Loop thru CodeDom to get property info
                        mFAMImports        = new NamespaceImportCollection();
                        // Imports from every namespace go into one flat list in namespace order,
                        // so the same import can appear more than once.
                        mFAMClassDecls     = new ClassDeclCollection();
                        // Only the top-level types of each namespace are visited, and nested types
                        // are not collected. Structs, enums and delegates are skipped, while
                        // interfaces are kept alongside classes.
                        foreach(CodeNamespace aFAMCodeNamespace in mFAMDom.Namespaces)
                        {
                          /*
                           * Imports section:
                           */
                          // Extract Imports 
                          foreach (CodeNamespaceImport aFAMCodeImport in aFAMCodeNamespace.Imports)
                              mFAMImports.Add(new NamespaceImport(aFAMCodeImport));

                          /*
                           * Types section:
                           */                           
                          foreach (CodeTypeDeclaration aFAMCodeTypeDeclaration in aFAMCodeNamespace.Types)
                          {
                             // If current type declaration is an actual class or interface; then proceed 
                              if (aFAMCodeTypeDeclaration.IsClass || aFAMCodeTypeDeclaration.IsInterface)
                              {
                                  (mFAMClassDecls as ClassDeclCollection).Add(new ClassDecl(aFAMCodeTypeDeclaration, aFAMCodeNamespace.Name));                                 
                              }                           
                          }//end foreach(Types collection)

                        }//end foreach(Namespace collection)
                       
                    }//end if(dom verification)

                }//end if(codedom)
            }//end if(doc manager)

        }

        #region IUnitTestUnit Members

        /// <summary>
        /// Null when parsing did not reach the DOM. An empty collection means the unit has no
        /// classes or interfaces.
        /// </summary>
        public IClassDeclCollection Classes
        {
            get
            {
                return mFAMClassDecls;
            }
        }

        public INamespaceImportCollection Imports
        {
            get
            {
                return mFAMImports;
            }
        }

        #endregion
    }
}

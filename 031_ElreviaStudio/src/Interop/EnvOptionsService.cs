/*
 * Exposes environment-option lookups to COM through a class that holds another IEnvOptionsService
 * and forwards each GetCompilerEnvOption call to it unchanged, along with the public integer codes
 * callers pass as option. ClassInterfaceType.None means COM clients see only the implemented
 * interface rather than a generated class interface, and the fixed Guid gives the class a stable
 * CLSID.
 */
using System;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Interop {
	//=============================================================
    [ClassInterface(ClassInterfaceType.None)]
    [ComVisible(true)]
    [Guid("0831BD48-18F2-4BFD-BB83-B7BA7588BB96")]
	public class EnvOptionsService : IEnvOptionsService {

        //*****************************************************************************        
        //* Public members
        //*****************************************************************************        
        public const int cPasLibraryPath = 0;
        /// <summary>
        /// Pascal option codes run consecutively from 0 to 6; the C++ and Clang32 groups below are
        /// offset so the three ranges never overlap.
        /// </summary>
        public const int cPasPackageDPLOutput = 1;
        public const int cPasPackageDCPOutput = 2;
        public const int cPasNamespaceSearchPath = 3;
        public const int cPasDebugDCUPath = 4;
        public const int cPasBrowsingPath = 5;
        public const int cPasPackageSearchPath = 6;
        
        // CPP
        private const int cCppBaseEnvTraitIndex = 100;
        /// <summary>
        /// Each C++ code is 100 plus an offset starting at 2, so cCppIncludePath is 102 and
        /// cCppNoRefactorPath is 107; the base constant itself stays private.
        /// </summary>
        public const int cCppIncludePath = cCppBaseEnvTraitIndex + 2;
        public const int cCppLibraryPath = cCppBaseEnvTraitIndex + 3;
        public const int cCppBPLOutput = cCppBaseEnvTraitIndex + 4;
        public const int cCppBPIOutput = cCppBaseEnvTraitIndex + 5;
        public const int cCppBrowsingPath = cCppBaseEnvTraitIndex + 6;
        public const int cCppNoRefactorPath = cCppBaseEnvTraitIndex + 7;
        
        private const int cCppBaseEnvTraitIndex_Clang32 = 200;
        /// <summary>
        /// Same offsets on a base of 200, so cCppIncludePath_Clang32 is 202, keeping each Clang32
        /// code exactly 100 above its C++ counterpart.
        /// </summary>
        public const int cCppIncludePath_Clang32 = cCppBaseEnvTraitIndex_Clang32 + 2;
        public const int cCppLibraryPath_Clang32 = cCppBaseEnvTraitIndex_Clang32 + 3;
        public const int cCppBPLOutput_Clang32 = cCppBaseEnvTraitIndex_Clang32 + 4;
        public const int cCppBPIOutput_Clang32 = cCppBaseEnvTraitIndex_Clang32 + 5;
        public const int cCppBrowsingPath_Clang32 = cCppBaseEnvTraitIndex_Clang32 + 6;
        public const int cCppNoRefactorPath_Clang32 = cCppBaseEnvTraitIndex_Clang32 + 7;

        //*****************************************************************************        
        //* Constructor
        //*****************************************************************************        
        public EnvOptionsService(IEnvOptionsService EnvOptionsManager) {
            this.EnvOptionsManager = EnvOptionsManager;
        }
        
        //*****************************************************************************        
        //* Public members
        //*****************************************************************************        
        public string GetCompilerEnvOption(string personality, int option) { 
            // Passes personality and option straight through, so the result depends entirely on
            // the wrapped service.
            return this.EnvOptionsManager.GetCompilerEnvOption(personality, option);
        }

        //*****************************************************************************        
        //* Private members
        //*****************************************************************************        
        private IEnvOptionsService EnvOptionsManager;
	}
}

using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.WinHelpViewer
{
    internal partial class TWinHelpViewer
    {
        /// <summary>The viewer's class reference, as its class methods take Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class ju : ClassReference
        {
            public ju()
            {
                FInstanceTypeHandle = typeof(TWinHelpViewer).TypeHandle;
            }

            static ju()
            {
                RuntimeHelpers.RunClassConstructor(typeof(TWinHelpViewer).TypeHandle);
            }
        }
    }

    internal partial class TWinHelpFinder
    {
        /// <summary>The finder's class reference, as its class methods take Self.</summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class jv : ClassReference
        {
            public jv()
            {
                FInstanceTypeHandle = typeof(TWinHelpFinder).TypeHandle;
            }

            static jv()
            {
                RuntimeHelpers.RunClassConstructor(typeof(TWinHelpFinder).TypeHandle);
            }
        }
    }
}

namespace Elrevia.Vcl.WinHelpViewer
{
    internal partial class TWinHelpFinder
    {
        /// <summary>The search flags FindHelpWinAPI resets before each window search.</summary>
        internal bool FFound;
        internal bool FSearchCompanion;
        internal int FCompanionEnumerated;
    }
}

/*
 * Declares two ole32 imports, RevokeDragDrop and ReleaseStgMedium, for callers in the VCL units.
 * The static constructor runs the class constructors of System, Messages, Windows and Types first,
 * then calls the empty InitActiveX. The nested ClipboardFields class holds private fields typed as
 * the FORMATETC and STGMEDIUM structures.
 */
namespace Elrevia.Vcl.Units
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System.Runtime;
    using System.Security;
    using global::Elrevia.Delphi;
    using global::Elrevia.Vcl;
    using global::Elrevia.Delphi.Units;

    internal sealed class ActiveX
    {
        /// <summary>
        /// The HRESULT attribute marks the int return as a COM status code rather than a count or
        /// handle.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode), SuppressUnmanagedCodeSecurity]
        [return: HRESULT]
        internal static extern int RevokeDragDrop([THandle] IntPtr wnd);

        /// <summary>
        /// The medium is passed by ref so the native call works on the caller's own struct.
        /// </summary>
        [DllImport("ole32.dll", CharSet = CharSet.Unicode), SuppressUnmanagedCodeSecurity]
        internal static extern void ReleaseStgMedium(ref tagSTGMEDIUM medium);

        /// <summary>
        /// RunClassConstructor runs each listed type's static constructor at most once, so their
        /// static state is ready before InitActiveX runs.
        /// </summary>
        static ActiveX()
        {
            RuntimeHelpers.RunClassConstructor(typeof(global::Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Messages).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Windows).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Types).TypeHandle);
            InitActiveX();
        }

        internal static void InitActiveX()
        {
        }

//----------------------------------- Types ----------------------------------------------------

        private abstract class ClipboardFields
        {
            private IntPtr PSafeArray;
            private tagFORMATETC TFormatEtc;
            private tagFORMATETC FORMATETC;
            private tagSTGMEDIUM TStgMedium;
            private tagSTGMEDIUM STGMEDIUM;
        }

    }

}

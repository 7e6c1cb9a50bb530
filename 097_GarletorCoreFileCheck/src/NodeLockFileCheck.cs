/*
 * Wraps a native library's node-locked functions: the constructor binds the GetHostName and
 * WaitForFinish delegates by export name, GetHostName fills a caller-supplied buffer, and disposal
 * calls WaitForFinish before the base class cleans up.
 */
using System;
using System.Text;

namespace Garletor.Core.FileCheck
{
    public class NodeLockFileCheck : AbstractFileCheck, INodeLockFileCheck
    {
        internal _GetHostNameDelegate _GetHostName;
        internal _WaitForFinishDelegate _WaitForFinish;

        public NodeLockFileCheck(string fileCheckDll) : base(fileCheckDll)
        {
            _GetHostName = (_GetHostNameDelegate) GenerateWin32Delegate("GetHostName", typeof (_GetHostNameDelegate));
            _WaitForFinish = (_WaitForFinishDelegate) GenerateWin32Delegate("WaitForFinish", typeof (_WaitForFinishDelegate));
        }

        protected override void Dispose(bool disposing)
        {
            // Runs only on explicit disposal while Library is nonzero, and before base.Dispose, so
            // the native call happens while the library handle is still set.
            if (disposing && Library != IntPtr.Zero)
            {
                WaitForFinish();
            }
            base.Dispose(disposing);
        }

        public int GetHostName(StringBuilder parmHostName)
        {
            return _GetHostName(parmHostName);
        }

        internal void WaitForFinish()
        {
            _WaitForFinish();
        }

        internal delegate int _GetHostNameDelegate(StringBuilder parmHostName);

        internal delegate int _WaitForFinishDelegate();
    }
}

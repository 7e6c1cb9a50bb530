/*
 * Keeps the ICustomModule passed to its constructor and returns that same reference from
 * get_CustomModule, so one module can be passed around as IInteropCustomModule and
 * ICustomModuleHost.
 */
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Vcl;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.Interop;
using Elrevia.Vcl.Design.Units;
using Elrevia.Vcl.Units;
namespace Elrevia.Vcl.Design
{
    internal class CustomModuleWrapper : IInteropCustomModule, ICustomModuleHost
    {
        internal ICustomModule CustomModule;
        protected internal ICustomModule get_CustomModule()
        {
            ICustomModule Result = default(ICustomModule);
            Result = CustomModule;
            return Result;
        }
        public CustomModuleWrapper([In] ICustomModule ACustomModule)
        {
            CustomModule = ACustomModule;
        }
    }
}

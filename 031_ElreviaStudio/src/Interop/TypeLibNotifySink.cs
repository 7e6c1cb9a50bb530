/*
 * Receives callbacks from TypeLibConverter while InteropProject converts a type library. Events
 * are written to the trace log only at the verbose level of the ComNotifyTrace switch. Each
 * referenced type library is added to the project's references through AxResolver.AddComRef, and
 * the assembly at the returned path is loaded.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Runtime.InteropServices;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;

namespace Elrevia.Studio.Interop 
{

	//
	// Resolution helper method for COM ActiveX interfaces
	//
	internal class TypeLibNotifySink : ITypeLibImporterNotifySink
	{
        protected static TraceSwitch traceSwitch = 
            new TraceSwitch("ComNotifyTrace", "COM Notifications");
		public TypeLibNotifySink(IOTAReferences references, ITypeResolutionService typeRes)
		{
			this.references = references;
			this.typeRes = typeRes;
		}

		private IOTAReferences references;
		private ITypeResolutionService typeRes;

		public void ReportEvent(ImporterEventKind eventKind, int eventCode, 
													string eventMsg)
		{
			if (traceSwitch.TraceVerbose)
				Trace.WriteLine("ReportEvent: " + eventMsg, "COM IMPORT");
		}

		/// <summary>
		/// Returns null when there is no references collection, when the argument is not a
		/// UCOMITypeLib, or when AddComRef yields no path. GetAssembly is called with throwOnError
		/// false.
		/// </summary>
		public Assembly ResolveRef(Object typeLib)
		{
			if (traceSwitch.TraceVerbose)
				Trace.WriteLine("ResolveRef: " + typeLib.ToString(), "COM IMPORT");

			Assembly result = null;
			if (references != null && typeLib is UCOMITypeLib)
			{
                string compath = AxResolver.AddComRef(references, (UCOMITypeLib)typeLib);
                if (compath != null)
                {

                    result = typeRes.GetAssembly(AssemblyName.GetAssemblyName(compath), false);
                }
			}
			return result;
		}
	} // class TypeLibNotifySink
}

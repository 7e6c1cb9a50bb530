/*
 * Declares a COM-visible contract for registering an MSBuild ITaskHost under a task name and
 * removing it by that name.
 */
using System;
using System.Runtime.InteropServices;
using Microsoft.Build.Framework;

namespace Elrevia.Studio.Interop
{
    [Guid("3487F728-CA21-423D-A095-C8B11A0A498C")]
    [ComVisible(true)]
    public interface ITaskHostRegister
    {
        void Register(string taskName, ITaskHost taskHost);
        void Unregister(string taskName);
    }
}

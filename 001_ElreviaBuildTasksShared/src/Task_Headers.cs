/*
 * Declares build-type name constants and COM-visible host object interfaces, each exposing
 * bool-returning methods.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Elrevia.Build.Tasks.Common;

namespace Elrevia.Build.Tasks.Shared
{
    public static class BuildTypes
    {
        public const string BtDevelpment = "Debug";
        public const string BtAdHoc = "Adhoc";
        public const string AppStore = "AppStore";
        public const string DeveloperID = "DeveloperID";
    }

    /// <summary>
    /// ComVisible exposes these interfaces to COM clients, and three of the four derive from
    /// IBDSHostObject.
    /// </summary>
    [ComVisible(true)]
    public interface IRcHostObject
    {
        bool RcCompile(string options, string filename);
    }

    /// <summary>
    /// Both this interface and IIDENotificationHostObject declare NotifyIDEProgress, with different
    /// parameters.
    /// </summary>
    [ComVisible(true)]
    public interface IPAClientHostObject : IBDSHostObject
    {
        bool NotifyIDEProgress(string sourceFile, string destFile, string Action);
    }

    [ComVisible(true)]
    public interface IIDENotificationHostObject : IBDSHostObject
    {
        bool NotifyIDEProgress(string prefixStr, string messageStr);
    }

    [ComVisible(true)]
    public interface IGetItCmdHostObject : IBDSHostObject
    {
        bool CheckProjectDependencies(string projectFileName);
    }
}

/*
 * Registers a single strings file system with the IDE's module services and resolves dotted paths
 * to a designer component and a property name. RegisterN creates and adds the file system only
 * while none is held, and Unregister removes it by the index it stored. The three static fields
 * describe that one registration together. FindComponentByPath splits a path into three segments,
 * finds or opens the root named by the first, then looks up the component named by the second.
 */
using Elrevia.Delphi;
using Elrevia.Delphi.Units;
using Elrevia.Vcl.Units;
using Elrevia.Studio.Interop;
using Elrevia.Studio.ToolsAPI;
using System;
using System.ComponentModel;

namespace Elrevia.Vcl.Design.Units
{
    using Attribute = System.Attribute;

    public sealed class StFilSys
    {
        public const string sTStringsFileSystem = "Delphi.TStringsFileSystem";

        public static TStringsFileSystem StringsFileSystem = null;
        /// <summary>
        /// Holds the same instance as StringsFileSystem; both are assigned and cleared together.
        /// </summary>
        public static object StringsFileSystemCounter = null;
        /// <summary>
        /// A value of -1 marks that nothing is registered; RegisterN sets it from AddFileSystem and
        /// Unregister puts it back to -1.
        /// </summary>
        public static int StringsFileSystemIndex = -1;

        [TResourceKeyStringAttribute]
        public const string SCantFindProperty = "Elrevia.Vcl.Design.StFilSys:SCantFindProperty";
        [TResourceKeyStringAttribute]
        public const string SStringsPropertyInvalid = "Elrevia.Vcl.Design.StFilSys:SStringsPropertyInvalid";
        [TResourceKeyStringAttribute]
        public const string SUnableToFindComponent = "Elrevia.Vcl.Design.StFilSys:SUnableToFindComponent";

        static StFilSys()
        {
            InitializeState();
        }

        /// <summary>
        /// Fills each slot of parts in order with the text of rest before its next separator, then
        /// cuts that segment and the separator from the front of rest, except after the last slot.
        /// For example, with three slots, A.B.C.D gives A, B and C, because the last slot also
        /// stops at a separator. A null parts array gives last = -1, so the loop never runs.
        /// </summary>
        internal static void SplitDottedName(string path, ref string[] parts)
        {
            int delimPos, index, last;
            string rest;
            rest = path;
            last = (parts != null ? parts.Length : 0) - 1;
            for (index = 0; index <= last; index++)
            {
                delimPos = global::Elrevia.Delphi.Units.System.Pos(TypInfo.DotSep, rest);
                if (delimPos > 0)
                {
                    parts[index] = global::Elrevia.Delphi.Units.System.Copy(rest, 1, delimPos - 1);
                }
                else
                {
                    parts[index] = rest;
                }
                if (index < parts.Length - 1)
                {
                    global::Elrevia.Delphi.Units.System.Delete(ref rest, 1, delimPos + (TypInfo.DotSep != null ? TypInfo.DotSep.Length : 0) - 1);
                }
            }
        }

        internal static void FindComponentByPath(string path, ref Component component, ref string propertyName)
        {
            string[] parts;
            parts = new string[3];
            // Cleared first so that a failed lookup hands back null; propertyName is only written
            // when a component is found, and otherwise keeps the caller's value.
            component = null;
            SplitDottedName(path, ref parts);
            IRoot root;
            root = ComponentDesigner.ActiveDesigner().FindRoot(parts[0]);
            if (root == null)
            {
                // A root that is not loaded yet is opened through the environment and then looked
                // up again; if it is still missing, component stays null.
                ComponentDesigner.ActiveDesigner().Environment.OpenRoot(parts[0], false);
                root = ComponentDesigner.ActiveDesigner().FindRoot(parts[0]);
            }
            if (root != null)
            {
                component = TComponentHelper.FindComponent(root.Root, parts[1]);
            }
            if (component != null)
            {
                propertyName = parts[2];
            }
        }

        public static void RegisterN()
        {
            IOTAModuleServices moduleServices = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));

            // Only a call made while no instance is held and the service is available creates one,
            // so repeated calls do not add a second file system.
            if ((StringsFileSystem == null) && (moduleServices != null))
            {
                StringsFileSystem = new TStringsFileSystem();
                StringsFileSystemCounter = StringsFileSystem;
                StringsFileSystemIndex = moduleServices.AddFileSystem(StringsFileSystem);
                // A negative index means the file system was not added; the instance fields are
                // cleared, and the index stays negative, so Unregister skips removal.
                if (StringsFileSystemIndex < 0)
                {
                    StringsFileSystem = null;
                    StringsFileSystemCounter = null;
                }
            }
        }

        /// <summary>
        /// Gated on the index, not on the instance. It resets StringsFileSystemIndex, so a second
        /// call removes nothing.
        /// </summary>
        public static void Unregister()
        {
            IOTAModuleServices moduleServices;
            moduleServices = (IOTAModuleServices)ElreviaIDE.GetService(typeof(IOTAModuleServices));
            if ((StringsFileSystemIndex > -1) && (moduleServices != null))
            {
                StringsFileSystem = null;
                StringsFileSystemCounter = null;
                moduleServices.RemoveFileSystem(StringsFileSystemIndex);
                StringsFileSystemIndex = -1;
            }
        }

        public static void InitializeState()
        {
        }
    }
}

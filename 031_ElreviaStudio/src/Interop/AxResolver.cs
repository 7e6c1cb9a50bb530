/*
 * Supplies AxImporter with file paths for the libraries an ActiveX wrapper depends on. The
 * constructor takes the type-resolution service and the reference collection from the project's
 * service provider once. ActiveX references are returned as null, managed names get ".dll"
 * appended, and assembly names go through the type-resolution service. Type libraries are added to
 * the project as COM references through AddComRef, which TypeLibNotifySink also calls.
 */
using System;
using System.IO;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using Elrevia.Studio.ToolsAPI;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Elrevia.Studio.Interop 
{
    //******************************************************************************
    // class AxResolver
    //******************************************************************************

    internal class AxResolver : AxImporter.IReferenceResolver
    {
        private IOTAProject project;
        private ITypeResolutionService resService;
        private IOTAReferences references;

        public AxResolver(IOTAProject project)
        {
            this.project = project;
            // Used only by ResolveComReference(AssemblyName) to map an assembly name to a file
            // path.
            this.resService = (ITypeResolutionService)((IOTAServiceProvider)this.project).GetService(typeof(ITypeResolutionService));

            IOTADotNetProject dotNetProject = (IOTADotNetProject)((IOTAServiceProvider)project).GetService(
                typeof(IOTADotNetProject));
            // Captured once here; AddComRef adds each resolved type library to this same
            // collection.
            this.references = dotNetProject.References;
        }

        string AxImporter.IReferenceResolver.ResolveActiveXReference(UCOMITypeLib typeLib)
        {
            // We get a chance to resolve the reference ourselves, or we let it go
            return null;
        }

        string AxImporter.IReferenceResolver.ResolveComReference(AssemblyName name)
        {
            return resService.GetPathOfAssembly(name);
        }

        string AxImporter.IReferenceResolver.ResolveComReference(UCOMITypeLib typeLib)
        {
            // We get a chance to resolve the reference ourselves to look up resources, or we let it go
            return AddComRef(references, typeLib);
        }

        /// <summary>
        /// Reads the library's attributes to build the three strings AddComReference needs. For
        /// example, major version 2 and minor version 4 become "2.4". Returns the new reference's
        /// path, or null when no reference is created.
        /// </summary>
        internal static string AddComRef(IOTAReferences references, UCOMITypeLib typeLib)
        {
            IntPtr attrib = IntPtr.Zero;
            // The attribute block belongs to the type library and has to be handed back with
            // ReleaseTLibAttr, so the finally block releases it even when a later step throws.
            typeLib.GetLibAttr(out attrib);
            try
            {
                TYPELIBATTR ATypeLibAttr = (TYPELIBATTR)Marshal.PtrToStructure(attrib, typeof(TYPELIBATTR));
                // Guid.ToString() gives no braces, so they are added around it to form the libid.
                string libid = "{" + ATypeLibAttr.guid.ToString() + "}";
                string version = ATypeLibAttr.wMajorVerNum.ToString() + "." +
                                ATypeLibAttr.wMinorVerNum.ToString();
                string lcid = ATypeLibAttr.lcid.ToString();
                IOTAReference reference = references.AddComReference(libid, version, lcid);
                if (reference != null)
                    return reference.Path;
                return null;
            }
            finally
            {
                if (attrib != IntPtr.Zero)
                    typeLib.ReleaseTLibAttr(attrib);
            }
        }

        string AxImporter.IReferenceResolver.ResolveManagedReference(string assemName)
        {
            // Only appends the extension to the simple name, so "Foo" becomes "Foo.dll" with no
            // directory.
            return assemName + ".dll";
        }
    }
}

/*
 * Wraps an IDE reference as a platform reference from a source project to a destination project.
 * The destination is resolved once, in the constructor. It is a cached IDE project with the same
 * project GUID if one exists, else an MSIL project taken from the cache by the reference path. Two
 * references are equal when their sources and destinations are equal, and the hash code combines
 * the same two, so the name and native reference play no part in equality.
 */
using System;
using Elrevia.Studio.ToolsAPI;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.IDECore;

namespace Elrevia.Studio.Together.Impl.Project
{
    /// <summary>
    /// A PlatformReference implementation based on IOTAReference.
    /// </summary>
    internal class PlatformReferenceImpl : VFS.PlatformReference
    {
        private readonly IOTAReference reference;
        private VFS.PlatformProject destination;
        private VFS.PlatformProject source;
        private string name;

        internal PlatformReferenceImpl(VFS.PlatformProject source, IOTAReference r) {
            // Because the destination is fixed here, a matching project cached after this call is
            // not picked up.
            this.destination = getPlatformProject(r);
            this.source = source;
            this.name = r.Name;
            this.reference = r;
        }

        /// <summary>
        /// Seek or create a new project based on the given IOTAReference
        /// </summary>
        private VFS.PlatformProject getPlatformProject(IOTAReference r) {
            Guid guid = r.ProjectGUID;
            // The first cached project whose GUID matches wins; the loop ends at that match.
            foreach (PlatformProjectImpl platformProject in Cashe.Projects) {
                if (platformProject.IProject.ProjectGUID.Equals(guid)) {
                    return platformProject;
                }
            }
            // No IDE project matched, so the reference is treated as a library and keyed by its
            // path, with its name used only if the MSIL project is new.
            return Cashe.GetMSILProject(r.Name, r.Path);
        }

        /// <summary>
        /// Gets the source project.
        /// </summary>
        public VFS.PlatformProject Source
        {
            get { return this.source; }
        }

        /// <summary>
        /// Gets the destination project.
        /// </summary>
        public VFS.PlatformProject Destination
        {
            get { return this.destination; }
        }

        /// <summary>
        /// Gets the Reference name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        /// <summary>
        /// Gets the native Reference instance.
        /// </summary>
        public object NativeReference
        {
            get {
                return this.reference; 
            }
        }

        public override int GetHashCode() {
            // XOR is symmetric, so a reference from A to B hashes like one from B to A; Equals
            // still tells them apart.
            return this.source.GetHashCode() ^ this.destination.GetHashCode();
        }

        public override bool Equals(object obj) {
            // Objects of any other type, including other PlatformReference implementations, are
            // never equal to this one.
            if(obj is PlatformReferenceImpl){
                PlatformReferenceImpl pReference = (PlatformReferenceImpl) obj;
                if (pReference.Source.Equals(this.Source) ){
                    if (pReference.Destination.Equals(this.Destination) ){
                        return true;
                    }                
                }
            }

            return false;
        }
        
    }
}

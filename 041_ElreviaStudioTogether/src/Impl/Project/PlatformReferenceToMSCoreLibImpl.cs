using System;
using Elrevia.Together.OpenAPI3.IDECore;
namespace Elrevia.Studio.Together.Impl.Project
{
    /// <summary>
    /// Reference from a MSIL project to the Microsoft framework lib
    /// </summary>
    class PlatformReferenceToMSCoreLibImpl : VFS.PlatformReference
    {
        private readonly VFS.PlatformProject source;
        private readonly string name;

        /// <summary>
        /// Here name is used both as the project name and as the cache path key.
        /// </summary>
        internal PlatformReferenceToMSCoreLibImpl(VFS.PlatformProject source, string name) {
            this.source = source;
            this.name = name;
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
            // The destination is looked up on every call. After Cashe.ClearMSILProjects this
            // returns a new instance, so results from earlier calls are no longer the same object.
            get { return Cashe.GetMSILProject(name, this.name); }
        }

        /// <summary>
        /// Gets the Reference name.
        /// </summary>
        public string Name
        {
            get { return this.name; }
        }

        public override int GetHashCode() {
            return this.source.GetHashCode();
        }

        /// <summary>
        /// Equality depends only on the source, so any two references of this type from the same
        /// project are equal, whatever their name. Hashing matches this.
        /// </summary>
        public override bool Equals(object obj) {
            if (obj is PlatformReferenceToMSCoreLibImpl){
                PlatformReferenceToMSCoreLibImpl pReference = (PlatformReferenceToMSCoreLibImpl)obj;
                if (pReference.Source.Equals(this.Source)){
                    return true;
                }
            }

            return false;
        }
    }
}

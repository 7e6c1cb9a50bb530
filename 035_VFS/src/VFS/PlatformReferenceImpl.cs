/*
 * Models references between projects. PlatformReferenceImpl resolves an IDE reference to a
 * solution project by GUID and otherwise to a PlatformProjectMSILImpl cached in the solution's
 * fakemap by path. PlatformReferenceToMSCoreLibImpl points to a library by name only, and its
 * project is created lazily in that same map.
 */
using System;

using Elrevia.Studio.ToolsAPI;

namespace VFS
{
	internal class PlatformReferenceImpl : PlatformReference
	{
		private readonly IOTAReference refer; 
		private PlatformProject destination = null;
		private PlatformProject source =  null;		

		internal PlatformReferenceImpl(PlatformProject source, IOTAReference r)
		{
			// The destination is resolved once, here, and then kept.
			this.destination = getProject(r);
			this.source = source;
			this.refer = r;
		}

		PlatformProject getProject(IOTAReference r)
		{
			Guid guid = r.ProjectGUID;
			// Linear scan of the solution's projects, where the first matching GUID wins; the cast
			// with as yields null if the mapped value is not a PlatformProject.
			foreach (IOTAProject proj in PlatformSolution.instance.projects.Keys) {
				if (proj.ProjectGUID.Equals(guid)) {
					return PlatformSolution.instance.projects[proj] as PlatformProject;
				}
			}
			string path = r.Path;
			// References that match no project share one MSIL project per path, so two references
			// to the same path get the same destination and compare equal.
			if (!PlatformSolution.instance.fakemap.ContainsKey(path)) {
				PlatformSolution.instance.fakemap[path] = new PlatformProjectMSILImpl(r.Name, path);
			}
			return PlatformSolution.instance.fakemap[path] as PlatformProject;
		}

		public string Name {
			get { return this.refer.Name; }
		}

		public PlatformProject Source {
			get { return source; }
		}

		public PlatformProject Destination {
			get { return destination;}
		}

		public override int GetHashCode() {
			// Hash and equality use only the source and destination pair, not the reference name.
			return source.GetHashCode() ^ destination.GetHashCode();
		}

		public override bool Equals(Object obj) {
			if(obj is PlatformReferenceImpl) {
				PlatformReferenceImpl r = (PlatformReferenceImpl) obj;
				if(r.Source.Equals(this.Source) && r.Destination.Equals(this.Destination)) {
					return true;
				}
			}
			return false;
		}
	}

	internal class PlatformReferenceToMSCoreLibImpl : PlatformReference
	{
		private readonly PlatformProject source; 
		private readonly string destination;

		internal PlatformReferenceToMSCoreLibImpl(PlatformProject source, string name)
		{
			this.source = source;
			this.destination = name;
		}

		public string Name {
			get { return this.destination; }
		}

		public PlatformProject Source {
			get { return source; }
		}

		public PlatformProject Destination {
			get { 
				// this code may be executed many times (no problem)
				if (!PlatformSolution.instance.fakemap.ContainsKey(destination)) {
					// The library name serves as project name, path and map key.
					PlatformSolution.instance.fakemap[destination] = new PlatformProjectMSILImpl(destination, destination);
				}
				return PlatformSolution.instance.fakemap[destination] as PlatformProject;
			}
		}

		public override int GetHashCode() {
			// Equality uses the source only, so any two such references from one project are equal
			// whatever their names.
			return source.GetHashCode();
		}

		public override bool Equals(Object obj) {
			if(obj is PlatformReferenceToMSCoreLibImpl) {
				PlatformReferenceToMSCoreLibImpl r = (PlatformReferenceToMSCoreLibImpl) obj;
				if(r.Source.Equals(this.Source)) {
					return true;
				}
			}
			return false;
		}

	}
}

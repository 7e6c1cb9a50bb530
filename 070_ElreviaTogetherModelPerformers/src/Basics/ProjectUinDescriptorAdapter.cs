/*
 * Supplies unique-name descriptors for SCI projects, backed by a static cache shared by all
 * adapter instances. Each project has up to two cached uins, one for its library kind and one for
 * any other kind, held together in a ProjectJanus. A descriptor reads its slot on getUin, asks the
 * SCI helper only when the slot is empty, and stores the result, so later descriptors for the same
 * project and kind reuse it until removeProjectUin or clearProjectUins empties it.
 */
using System;
using System.Collections;
using System.Text;

using Elrevia.SCI;
using Elrevia.Together.OpenAPI3.SCI;
using Elrevia.Together.OpenAPI3.Model.Utils.UniqueName;

namespace Elrevia.Together.ModelPerformers.Basics {

    internal abstract class ProjectUinCache
    {
        static Hashtable uinCache = new Hashtable();

        internal static void putProjectUin(SciProject project, SciProjectKind kind, String uin)
        {
            // The holder is created lazily on the first put for a project; after that only the
            // slot for the given kind is written.
            ProjectJanus j = (ProjectJanus)uinCache[project];
            if(j == null) {
                j = new ProjectJanus();
                uinCache[project] = j;
            }
            if(kind == SciProjectKind.Library)
                j.libraryUin = uin;
            else
                j.projectUin = uin;
        }

        internal static void removeProjectUin(SciProject project, SciProjectKind kind)
        {
            ProjectJanus j = (ProjectJanus)uinCache[project];
            if(j != null) {
                if(kind == SciProjectKind.Library) {
                    j.libraryUin = null;
                    // The project entry is dropped only once both slots are null, so clearing one
                    // kind keeps the other kind's uin.
                    if(j.projectUin == null) 
                        uinCache.Remove(project);
                } else {
                    j.projectUin = null;
                    if(j.libraryUin == null) 
                        uinCache.Remove(project);
                }
            }
        }

        internal static string returnProjectUin(SciProject project, SciProjectKind kind)
        {
            String uin = null;
            ProjectJanus j = (ProjectJanus)uinCache[project];
            if(j != null) {
                if(kind == SciProjectKind.Library) {
                    uin = j.libraryUin;
                } else {
                    uin = j.projectUin;
                }
            }
            return uin;
        }

        internal static void clearProjectUins()
        {
            uinCache.Clear();
        }

        private class ProjectJanus
        {
            public String libraryUin;
            public String projectUin;
        }
    }
    
	public class ProjectUinDescriptorAdapter : UniqueNameDescriptorAdapter
	{
		private StringBuilder tracing = new StringBuilder();
		private String language;

		private SciProject sciProject;
		private SciProjectKind sciProjectKind;

		internal ProjectUinDescriptorAdapter(SciProject project) : base("Project", project.Name)
		{
			sciProject = project;
			// The kind is captured at construction and chooses the cache slot and the equality
			// result, even if the project's kind changes later.
			sciProjectKind = project.Kind;
		}

		public override String getName()
		{
			return sciProject.Name;
		}

		public override string getUin() 
		{
			// If the helper returns null, the slot stays empty and the helper is asked again on
			// the next call.
			if(ProjectUinCache.returnProjectUin(sciProject, sciProjectKind) == null) {
				ProjectUinCache.putProjectUin(sciProject, sciProjectKind, SciHelperAccess.SciHelper.getUin(sciProject));
			}
			return ProjectUinCache.returnProjectUin(sciProject, sciProjectKind);
		}

		protected SciProject getSciProject()
		{
			return sciProject;
		}

		public override Object getIdentityObject()
		{
			return getSciProject();
		}

		public override Object getIdentityObjectKey()
		{
			return SciUinDescriptorAdapter.SCI_IDENTITY_OBJECT;
		}

		public override int getPriority()
		{
			return 10;		// The priority of the SCI adapters is higher so that the SCI logic dominates the PSM (TV)
		}

		public override Boolean Equals(Object something)
		{
			Boolean bRes = getSciProject() != null && something is ProjectUinDescriptorAdapter;
			if (bRes) 
			{
				SciProject otherPr = ((ProjectUinDescriptorAdapter)something).getSciProject();
				// Equal descriptors need the same project and the same kind, so the library and
				// non-library descriptors of one project differ even though they share a hash
				// code.
				bRes &= getSciProject() == otherPr;
				bRes &= sciProjectKind == ((ProjectUinDescriptorAdapter)something).sciProjectKind;
			}

			return bRes;
		}

		public override int GetHashCode()
		{
			return sciProject.GetHashCode();
		}

		public override String getLanguage()
		{
			if (language == null) 
			{
				// Read once and kept; a null language is read again on each call.
				language = sciProject.Language;
			}
			return language;
		}

		/// <summary>
		/// Returns the kind of the underlying element. This can be "entity" or "link".
		/// </summary>
		/// <returns>The kind of the element.</returns>
		public override String getElementKind()
		{
			return "entity";
		}

		public override String ToString() {
			StringBuilder sb = new StringBuilder();
			// Prints the name and hash, for example SciProject[Core#42].
			return sb.AppendFormat("SciProject[{0}#{1}]", getName(), GetHashCode()).ToString();
		}
	}
}

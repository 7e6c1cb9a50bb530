using System;
using System.IO;
using System.Collections;

using Elrevia.Together.OpenAPI3.IDECore;
using Elrevia.Together.OpenAPI3.IDECore.Project;
using Elrevia.Together.OpenAPI3.Model.Elements;
using Elrevia.Together.OpenAPI3.Model.Enums;
using Elrevia.Together.OpenAPI3.Model.Utils;
using Elrevia.Together.OpenAPI3.SCI;

namespace Elrevia.Together.InternalAPI.Util
{
	public class ProjectUtils
	{
		/// <summary>
		/// Indicates if the project is a design project
		/// </summary>
		/// <param name="element">The project or an element of the project</param>
		/// <returns>True if design project else false</returns>
		public static bool IsDesignProject(Element element) 
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			// A project ancestor is assumed to exist; an element outside any project fails here.
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			string language = project.getPropertyValue("$language");
			return (language == "design");
		}
 
		/// <summary>
		/// Gets the profile of a project
		/// </summary>
		/// <param name="element">The project or an element of the project</param>
		/// <returns>The profile name</returns>
		public static string GetProfile(Element element) 
		{
			Entity entity = ModelSearchHelper.GetEntity(element);
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			return project.getPropertyValue("$profile");
		}

		/// <summary>
		/// Check if an element can be linked to another element
		/// <param name="element1">The element can be linked or not</param>
		/// <param name="element2">The element where the link points to</param>
		/// </summary>
		public static bool CanBeLinked(Element element1, Element element2)
		{
			bool ret = false;

			bool isDesign1 = IsDesignProject(element1);
			bool isDesign2 = IsDesignProject(element2);

			if (isDesign1 && isDesign2)
			{
				// In this case the projects have to contain the same profil
				string profile1 = GetProfile(element1);
				string profile2 = GetProfile(element2);
				// Both projects are design projects, so linking needs equal profile names; a null
				// profile on the second element throws.
				ret = profile2.Equals(profile1);
			}
			else
			{
				// Mixed design and non-design projects are never linkable; two non-design projects
				// always are.
				ret = !isDesign1 && !isDesign2;
			}
			return ret;
		}

		public static Entity FindEntityByQName(string qname, Element anchor)
		{
			return FindEntityByQName(qname, anchor, false);
		}
		
		/* @param qname a fully qualified name.
         * @param anchor a model entity; used to determine which Project
         * the search for the qualified name will occur in. */
		public static Entity FindEntityByQName(string qname, Element anchor, bool lookInAllProjects)
		{
			Entity entity = ModelSearchHelper.GetEntity(anchor);
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);			
			Entity qualifiedElement = null;
			if (lookInAllProjects)
			{
				// The model root is passed as a second scope after the anchor's project, so the
				// anchor's own project is searched first.
				qualifiedElement = ModelAccess.getInstance().findElement(qname, new Element[]{project, ModelAccess.getInstance()}) as Entity;
			}
			else
			{
				qualifiedElement = ModelAccess.getInstance().findElement(qname, new Element[]{project}) as Entity;

			}
			return qualifiedElement;
		}

		/** Tries to find an entity by its qualified name.
		  * In a design project the project itself and its children are checked first,
		  * then the dotted name is resolved within the project of the element and,
		  * failing that, within the other design projects of the same profile.
		  * Outside of design projects the name is resolved as a class name.
		  * @param name the qualified name
		  * @param element The model element that is used to compute the current project
		  * @param types the allowed registration classes (an empty set allows all)
		  * @return the found entity or null if no such entity found
		  */
		public static Entity FindEntityByQName(string name, Element element, Hashset types)
		{
			// get the entity of the element				
			Entity _parent = ModelSearchHelper.GetEntity(element);
			Entity foundEntity = null;

			// make sure the name has at least one non-blank char
			if(name == null || name.Trim().Length == 0) {
				return null;
			}
			
			if(IsDesignProject(_parent))
			{
				// first check if name is the entity's name
				string projectName = _parent.getPropertyValue("$name");
				if(projectName == name)
				{
					// An empty type set accepts every registration class.
					if(types.Count == 0 || types.Contains(_parent.getPropertyValue("$registrationClass")))
					{					
						foundEntity = _parent;
					}
				}
				if(foundEntity == null)
				{
					EntityEnumeration iter = _parent.children();

					while(iter.hasMoreElements())
					{
						Entity child = iter.next();
						// Each child is searched recursively with this same method, so a match may
						// come from anywhere in the subtree, depth first, before any dotted-path
						// resolution.
						foundEntity = FindEntityByQName(name, child, types);
						if(foundEntity != null)
							break;
					}
				}

				// If we are not able to find the element yet: resolve the dotted name in the
				// project of the anchor, then in the other design projects of the same profile
				if (foundEntity == null) 
				{
					string[] names = name.Split('.');
					if(names.Length > 0) 
					{
                        Entity projectOfAnchor = ModelSearchHelper.FindParentByMetaclass(_parent, "Project", true);
						// The dotted parts are resolved level by level from the project, for
						// example "a.b.c" as child "a", its child "b", then "c".
						foundEntity = FindEntityInDesignProjects(projectOfAnchor, names, 0, types);
						if (foundEntity == null)
						{
							// search in other projects with the same profile
							string profileOfAnchor = GetProfile(projectOfAnchor);
							EntityEnumeration iter = ModelAccess.getInstance().childEntities();
							while(iter.hasMoreElements())
							{
								Entity child = iter.next();
								// Only other top-level projects are tried; the anchor's project
								// was already searched.
								if (child.getUniqueName().getMetaclass() == "Project" && !projectOfAnchor.Equals(child))
								{
									// Projects of a different profile are skipped, matching the
									// rule in CanBeLinked.
									if (IsDesignProject(child) && profileOfAnchor.Equals(GetProfile(child)))
									{
										foundEntity = FindEntityInDesignProjects(child, names, 0, types);
										if (foundEntity != null)
										{
											break;
										}
									}
								}
							}
						}
					}
				}
			}
			else
			{
				// Outside design projects neither the name nor the children are checked; only the
				// class lookup by full name is used.
				foundEntity = SciHelperAccess.SciHelper.FindClassByFQName(name, _parent);
			}
			return foundEntity;
		}

		/// <summary>
		/// Searches in a project for entites represented by the names
		/// </summary>
		/// <param name="entity">The project or an element within the designed entity</param>
		/// <param name="names">The parts of the qualified name</param>
		/// <param name="startIndex">The index where the search should start</param>
		/// <param name="types">The set of possible registration classes</param>
		/// <returns>The found element</returns>
		private static Entity FindEntityInDesignProjects(Entity entity, string[]names, int startIndex, Hashset types) 
		{
			Entity ret = null;
			// Several children may share one name, so each is tried in turn and the first full
			// match wins.
			Entity[] children = ProjectUtils.FindChildElements(entity, names[startIndex]);
			foreach (Entity e in children) 
			{
				if (e == null) 
				{
					break;
				}
				
				// A name match on the last part is only accepted if its registration class is
				// allowed; otherwise the next sibling is tried.
				if (startIndex == (names.Length - 1)) 
				{
					// It is the last name
					if (types.Count == 0 || types.Contains(e.getPropertyValue("$registrationClass")))
					{
						ret = e;
						break;
					}
					
				} 
				
				// On an inner part, the match is only a path step and descends with the next part.
				if (startIndex < (names.Length - 1)) 
				{
					ret = FindEntityInDesignProjects(e, names, startIndex + 1, types);
					if (ret != null)
					{ 
						break;
					}
				} 
			}
			return ret;
		}

		/// <summary>
		/// Find the direct childs of an entity 
		/// </summary>
        /// <param name="parent">The parent of the searched child</param>
        /// <param name="name">The name of the child</param>
		/// <returns>The childs</returns>
		public static Entity[] FindChildElements(Entity parent, string name)
		{
			ArrayList foundElements = new ArrayList();

			EntityEnumeration children = parent.children();
			while (children.hasMoreElements()) 
			{
				Entity child = children.next();					
				string childName = null;
				// if operation has parameters, names should be equaled with qualified_name
				if (child.getMetaInfo().TheMetaType == "mt:design:Operation" && name.IndexOf("(") > -1) 
				{
					string qualifiedName = child.getPropertyValue("$qualified_name");
					if (qualifiedName != null) 
					{
						int pos = qualifiedName.LastIndexOf(".");
						// A qualified name ending in a dot gives no segment, so that child never
						// matches.
						if (pos > -1 && pos < qualifiedName.Length - 1) 
						{
							childName =  qualifiedName.Substring(pos + 1, qualifiedName.Length - pos - 1);
						}
					}
				} else 
				{
					childName = child.getPropertyValue("$name");
				}
				if (name == childName) 
				{
					foundElements.Add(child);
				}
			}
			// Returns an empty array, never null, when nothing matches.
			return (Entity[])foundElements.ToArray(typeof(Entity));
		}

		/// <summary>
		/// Find a direct child of an entity 
		/// </summary>
		/// <param name="parent">The parent of the searched child</param>
		/// <param name="name">The name of the child</param>
		/// <param name="types">The types of the child</param>
		/// <returns>The child</returns>
		public static Entity FindChildElement(Entity parent, string name, Hashset types)
		{
			Entity foundElement = null;

			EntityEnumeration children = parent.children();
			while ((foundElement == null) && children.hasMoreElements()) 
			{
				Entity child = children.next();					
				if (name == child.getPropertyValue("$name")) 
				{
					// Packages are accepted regardless of the type set so they can serve as path
					// steps.
					if((child.getUniqueName().getMetaclass() == "Package") 
						|| types.Count == 0 || types.Contains(child.getPropertyValue("$registrationClass"))) 
					{
						foundElement = child;
					}
				}
			}
			return foundElement;
		}


		/// <summary>
		/// This method finds the parents child node by name.
		/// </summary>
		public static Entity FindChildElement(Entity parent, string name)
		{					
			Entity foundElement = null;

			EntityEnumeration children = parent.children();
			while ((foundElement == null) && children.hasMoreElements()) 
			{
				Entity child = children.next();					
				if (name == child.getPropertyValue("$name")) 
				{
					foundElement = child;
				}
			}
			return foundElement;
		}
 
		//Parse a string containing a comma-separated list of names
		public static void ParseElementsFqnString(string fqNameString, out ICollection resolved, out ICollection unresolved, Entity anchor) {
			resolved = new ArrayList();
			unresolved = new ArrayList();
			if (fqNameString == null)
			{
				return; // Nothing to do
			}
			// Each comma-separated part is trimmed; an empty part ends up in the unresolved list
			// as an empty string.
			string[] fqNames = fqNameString.Split(',');
			foreach (string fqName in fqNames) {
                string name = fqName.Trim();
				// This overload does not apply design-project rules; it searches only the anchor's
				// project.
				Entity element = FindEntityByQName(name, anchor);
				if (element != null) {
					((ArrayList)resolved).Add(element);
				} else {
					((ArrayList)unresolved).Add(name);
				}
			}
		}

        /// <summary>
        /// Segregates elements and their name from the given comma separated string of names.
        /// Different types of element are passed through the 'types' argument.
        /// </summary>
        /// <param name="fqNameString">The comma separated string of names</param>
        /// <param name="resolved">Collection of elements resolved</param>
        /// <param name="unresolved">Collection of names</param>
        /// <param name="anchor">The search starting point</param>
        /// <param name="types">Metatype of the element expected</param>
        public static void ParseElementsFqnString(string fqNameString, out ICollection resolved, out ICollection unresolved, Entity anchor, Hashset types) {
			resolved = new ArrayList();
			unresolved = new ArrayList();
			if (fqNameString == null)
			{
				return; // Nothing to do
			}
			string[] fqNames = fqNameString.Split(',');
			foreach (string fqName in fqNames) {
                string name = fqName.Trim();
				// Unlike the overload above, this uses the design-project search with the type
				// filter.
				Entity element = FindEntityByQName(name, anchor, types);
				if (element != null) {
					((ArrayList)resolved).Add(element);
				} else {
					((ArrayList)unresolved).Add(name);
				}
			}
		}




		/// <summary>
		/// This method calculates the relative path to the specified absolute path.
		/// </summary>
		/// <param name="path">The absolute path which represents a physical file or folder</param>
		/// <returns>the relativ path if the specified path is a physical file or folder and is a subpath of the project folder
		/// or the path parameter</returns>
		public static string GetRelativePath(string path, Entity entity) 
		{
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			IIdeProject ideProject = IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(project.getPropertyValue("$name"));

			// The prefix check ignores case, so "C:\Proj\a" matches the folder "c:\proj".
			if (!path.ToLower().StartsWith(ideProject.Folder.ToLower())) 
			{
				throw new InvalidFolderException("Namespace folder should be a child folder of project folder");
			}
			// Leading separators are removed, so folder "C:\p" and path "C:\p\x\y" give "x\y".
			return path.Substring(ideProject.Folder.Length).TrimStart(new char[]{Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar});
		}

		/// <summary>
		/// This methods calculates the absolute path to the specified relative path.
		/// </summary>
		/// <param name="path">The relative path which represents a physical file or folder</param>
		/// <param name="entity">the model entity that should be used</param>
		/// <returns>the absolute path if the specified path is a not rerelated to the project path; the path parameter in other cases</returns>
		public static string GetAbsolutePath(string path, Entity entity) 
		{
			Entity project = ModelSearchHelper.FindParentByMetaclass(entity, "Project", true);
			IIdeProject ideProject = IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(project.getPropertyValue("$name"));
			// No separator check is done, so a path with a leading separator yields a doubled one.
			return ideProject.Folder + Path.DirectorySeparatorChar + path;
		}

		public static string GetRelativeDiagramName(ReferenceCollection rc)
		{
			string relative = rc.getPropertyValue("$file");
			string longFileName = relative;
			string projectPath = null;
			Entity project = ModelSearchHelper.FindParentByMetaclass(rc, "Project");
			if (project != null)
			{
				IIdeProject ideProject = IdeCoreAccess.ProjectManager.SupportedGroup.GetProject(project.getPropertyValue("$name"));
				if(ideProject != null)
				{
					projectPath = ideProject.Folder;
				}
			}
			if (projectPath == null)
			{
				// Without an IDE project, the project group path is used as the base instead.
				projectPath = IdeCoreAccess.ProjectManager.ProjectGroupPath;
			}
			if (projectPath != null && longFileName.StartsWith(projectPath))
			{
				// The match is case-sensitive and the leading separator is kept, unlike
				// GetRelativePath.
				relative = longFileName.Substring(projectPath.Length);
			}
			return relative;
		}
	}

	/// <summary>
	/// exceptions of this type are thrown in ProjectUtils, if a folder is not valid
	/// </summary>
	public class InvalidFolderException : Exception
	{
		public InvalidFolderException(string message) : base(message)
		{
		}
	}
}

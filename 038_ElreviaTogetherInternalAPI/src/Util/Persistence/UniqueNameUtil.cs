using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using Elrevia.SCI;

/// <summary>
/// Utilities related to Together's unique naming scheme.
/// </summary>
namespace Elrevia.Together.InternalAPI.Util.Persistence {
    /// <summary>
    /// Utilities related to Together's unique naming scheme.
    /// </summary>
    public abstract class UniqueNameUtil {

        public enum PUINVersion {
            VERSION_10, VERSION_X
        };

        /// <summary>
        /// Maps glue property names to the names used inside label PUINs. The data array holds
        /// pairs in the order glue name, stored name.
        /// </summary>
        private class LabelPropertyTable {
            static Hashtable _propertyNamesTable;

            private static readonly string[] _propertyDatabase = new string[] {
                "includes", "includes",
                "realization", "realize",
                "deploy", "deploy",
                "manifestation", "manifest",
                "extend", "extends"
            };

            static LabelPropertyTable() {
                _propertyNamesTable = new Hashtable();
                // Reads the array two entries at a time; an odd trailing entry would be ignored.
                for (int i=0; i<_propertyDatabase.Length/2; i++) {
                    _propertyNamesTable[_propertyDatabase[i*2]] = _propertyDatabase[i*2+1];
                }
            }

            internal static string getPropertyName(string gluePropertyName) {
                string realPropertyName = (string)_propertyNamesTable[gluePropertyName];
                if (realPropertyName == null) {
                    realPropertyName = gluePropertyName;
                }
                return realPropertyName;
            }
        }

        #region Constants
        public const char PUIN_SEPARATOR_CHAR = ':';
        public const char PUIN_NEST_SEPARATOR_CHAR = '.';

        // domains
        public const string PUIN_DOMAIN10_SOURCE  = "source";
        public const string PUIN_DOMAIN10_PROJECT = "project";

        public const string PUIN_DOMAIN_CSHARP  = "csharp";
        public const string PUIN_DOMAIN_CPP     = "cpp";
        public const string PUIN_DOMAIN_VBNET   = "vbnet";
        public const string PUIN_DOMAIN_MSIL    = "msil";
        public const string PUIN_DOMAIN_DESIGN  = "design";
        public const string PUIN_DOMAIN_JDT     = "jdt";
        public const string PUIN_DOMAIN_UML		= "uml";
        public const string PUIN_DOMAIN_ECO     = "ecosource";
        public const string PUIN_DOMAIN_DELPHI  = "delphi";
        public const string PUIN_DOMAIN_LABEL   = "label";

        //runtime fake domains
        public const string PUIN_FAKEDOMAIN_RUNTIME_AUTODEPENDENCY  = "autodependency#";

        // subdomains
        public const string PUIN_SUBDOMAIN_PACKAGE = "package";

        //element types
        public const string PUIN_ELEMENTTYPE_CLASS			 = "e_class";
        public const string PUIN_ELEMENTTYPE_OPERATION       = "e_method";
        public const string PUIN_ELEMENTTYPE_FIELD           = "e_field";
        public const string PUIN_ELEMENTTYPE_EVENT           = "event";
        public const string PUIN_ELEMENTTYPE_PROPERTY        = "e_property";
        public const string PUIN_ELEMENTTYPE_ASSOCIATION	 = "l_ast";
        public const string PUIN_ELEMENTTYPE_DEPENDENCY      = "l_dpn";
        public const string PUIN_ELEMENTTYPE_GENERALIZATION  = "l_gnt";
        public const string PUIN_ELEMENTTYPE_IMPLEMENTATION  = "l_impl";
        public const string PUIN_ELEMENTTYPE_CONNECTOR       = "l_conn";

        // location
        public const string PUIN_LOCATION_SRC = "src";
        public const string PUIN_LOCATION_LIB = "lib";
        public const string PUIN_LOCATION_BIN = "bin";
        public const string PUIN_LOCATION_REF = "ref";
        
        // other
        public const string REGEX_VERSION10_DESIGN_UIN = "design:";

        // captured group names
        public const string REGEX_CAPTURE_PROJECT = "project";

        // subpatterns
        public const string REGEX_REGEX_PROJECT_CHARS = 
            @"[-\w\s\.\+\!,;\'\|\$\(\)\=\@\[\]\^_`\~\{\}\\]+";

        /// <summary>
        /// Named group "project" is what REGEX_MATCH_PROJECT reads back.
        /// </summary>
        public const string REGEX_REGEX_PROJECT = "(?<" + REGEX_CAPTURE_PROJECT + ">" +
            REGEX_REGEX_PROJECT_CHARS+")";
		
		//left part
		public const string REGEX_MSIL_LEFTPART = //msil:e_methodunion:lib:
												  @"^msil:(?<elementtype>\w+):(?<location>\w+):";

		//right part
		public const string REGEX_SOURCECODE_RIGHTPART = @":(?<qname>[\<\>\:\(\)\.,\@\$\&\[\]\w\s\+\-\!\~\%\/\=\*]+)";

		//xversion short uin
		public const string REGEX_XVERSION_UML_UIN_LEFTPART = @"uml:package:";		
		/// <summary>
		/// Package qualified names allow only word characters and dots, unlike the wider source
		/// code qname pattern.
		/// </summary>
		public const string REGEX_XVERSION_UML_UIN_RIGHTPART = @":(?<location>\w+):(?<qname>[\w\.]+)";
		
		//match names
		public const string REGEX_MATCH_ELEMENTTYPE = @"${elementtype}";
		public const string REGEX_MATCH_LOCATION = @"${location}";
		public const string REGEX_MATCH_PROJECT = @"${project}";
		public const string REGEX_MATCH_QNAME = @"${qname}";
		
		// final
		public const string REGEX_XVERSION_UML_UIN = @"^uml:package:" + REGEX_REGEX_PROJECT + REGEX_XVERSION_UML_UIN_RIGHTPART;
		public const string REGEX_XVERSION_DESIGN_UIN = @"design:";
		public const string REGEX_XVERSION_MSIL_UIN = @"^msil:(?<elementtype>\w+):(?<location>\w+):" +
														REGEX_REGEX_PROJECT + REGEX_SOURCECODE_RIGHTPART;

		private static readonly string _regex_sourceCode;
		private static readonly string _regex_sourcecode_left;

		public static readonly string ASSOCIATION_CLASS_LINK_APECT_UIN_SUFFIX = "###associationClass";    

		#endregion
        private static System.Text.RegularExpressions.Regex _csMemberUin = null;
        private static System.Text.RegularExpressions.Regex _vbMemberUin = null;

		private static readonly System.Text.RegularExpressions.Regex _xVersionSC_UIN;

		private static readonly System.Text.RegularExpressions.Regex _xVersionMSIL_UIN;

		private static readonly System.Text.RegularExpressions.Regex _xVersionUML_UIN;

		private static Hashtable _10_domainMapping;
		private static Hashtable _oldLinkCompat;
		private static Hashset _xDomains;
		private static Hashset _xDomainsSrc;
		private static Hashset _domains;


		/// <summary>
		/// the regex to match source codes uins in x version
		/// </summary>
		public static string REGEX_XVERSION_SOURCECODE_UIN {
			get {
				return _regex_sourceCode;
			}
		}

		public static string REGEX_SOURCECODE_LEFTPART {
			get {
				return _regex_sourcecode_left;
			}
		}


		#region Old UIN translation
		/// <summary>
		/// convert other domains' uins to qualified format
		/// </summary>
		/// <param name="puin"></param>
		/// <param name="project"></param>
		/// <param name="domain"></param>
		/// <param name="location"></param>
		/// <param name="elementType"></param>
		/// <returns></returns>
		public static string convertUin2Qualified(string puin, out string project, out string domain, out string location, out string elementType) {
			string retValue = null;

			project = null;
			domain  = null;
			location = null;
			elementType = null;

			// guessVersion returns -1 for an unknown or ':'-less PUIN; then no case matches and
			// all outputs stay null.
			int type = guessVersion(puin);


			switch(type) {
				case (int)PUINVersion.VERSION_10:
				{
					retValue = convert10(puin, out project, out domain, out location, out elementType);
					break;
				}
				case (int)PUINVersion.VERSION_X:
				{
					retValue = convertXSourceCode(puin, out project, out domain, out location, out elementType);
					break;
				}
			}

			// project can be in external form ('|' instead of ':' in project name)
			extractExternalProjectName(ref project);
            return retValue;
		}

		/// <summary>
		/// Converts the given project name containing uin delimiters into an external project name,
		/// in which each ':' is replaced by '|'.
		/// </summary>
		/// <param name="projectName"></param>
		/// <returns></returns>
		public static string getExternalProjectName(string projectName) {
			escapeUinDelimitersWithinProjectName(ref projectName);
			return projectName;
		}

		/// <summary>
		/// converts external form to ordinary project name.
		/// </summary>
		/// <param name="project"></param>
		private static void extractExternalProjectName(ref string project) {
			if (project != null) {
				project = project.Replace('|', UniqueNameUtil.PUIN_SEPARATOR_CHAR);
			}
		}

		/// <summary>
		/// escapes uin delimiters which occur within a project name
		/// </summary>
		/// <param name="project"></param>
		private static void escapeUinDelimitersWithinProjectName(ref string project) {
			if (project != null) {
				project = project.Replace(UniqueNameUtil.PUIN_SEPARATOR_CHAR, '|');
			}
		}
		#endregion

		#region Convenience methods

		public static string convertUin2Qualified(string puin, out string project, out string domain, out string location) {
			string elementType;
			return convertUin2Qualified(puin, out project, out domain, out location, out elementType);
		}


		public static string convertUin2Qualified(string puin, out string project, out string elementType) {
			string domain;
			string location;
			return convertUin2Qualified(puin, out project, out domain, out location, out elementType);
		}


		public static string convertUin2Qualified(string puin, out string project) {
			string domain, location;
			return convertUin2Qualified(puin, out project, out domain, out location);
		}
		#endregion

		#region Builders
		/// <summary>
		/// Given a SCI element (that was already persisted), calculates its PUIN
		/// </summary>
		/// <param name="sciElement"></param>
		/// <returns></returns>
		public static string buildNodePUIN(SciElement sciElement) {
			return buildNodePUIN(sciElement, sciElement.QualifiedName);
		}


		public static string buildAssociationClassLinkAspectNodePUIN(SciElement sciElement) {
			return buildNodePUIN(sciElement) + ASSOCIATION_CLASS_LINK_APECT_UIN_SUFFIX;
		}

		/// <summary>
		/// builds a property reference PUIN from origin's PUIN and the property details.
		/// </summary>
		/// <param name="propertyName">
		/// A property name. Should be presented in glue form (default realization, description...)
		/// </param>
		/// <param name="originPUIN">
		/// PUIN of the reference origin element.
		/// </param>
		/// <param name="trimDollars">states whether of not "@" or "$" prefixes
		/// should be trimmed from originPUIN
		/// </param>
		/// <returns></returns>
		public static string buildPropertyReferencePUIN(string propertyName, 
			string originPUIN, bool trimDollars) {
      StringBuilder labelPUIN = new StringBuilder(PUIN_DOMAIN_LABEL);
			labelPUIN.Append(":");
			// Known glue names are mapped to stored names (e.g. "realization" becomes "realize");
			// unknown names pass through unchanged.
			string realPropertyName = LabelPropertyTable.getPropertyName(propertyName);
			// Only leading '$' and '@' are trimmed; the same characters later in the name stay.
			labelPUIN.Append(trimDollars ? realPropertyName.TrimStart(new char[]{'$', '@'}) : realPropertyName);
			labelPUIN.Append(":");
			labelPUIN.Append(originPUIN);
			return labelPUIN.ToString();
		}


		/// <summary>
		/// strips uin propertyReferencePUIN of all information (extracts
		/// its origin's PUIN)
		/// </summary>
		/// <param name="propertyReferencePUIN"></param>
		/// <returns></returns>
		public static string stripPropertyReferencePUIN(string propertyReferencePUIN) {
			//mind the newly added project name
			string[] split  = propertyReferencePUIN.Split(new char[]{PUIN_SEPARATOR_CHAR}, 8);
			// Split keeps at most 8 parts, and merge joins only the first 7 back with ':', so the
			// 8th part, which holds every remaining ':' tail, is dropped.
			return merge(split, 7);
		}


		/// <summary>
		/// extracts property reference's reference origin
		/// </summary>
		/// <param name="labelUin"></param>
		/// <returns></returns>
		public static string getPropertyReferenceOrigin(string labelUin) {
			//miss the newly added project name
			string[] s = labelUin.Split(new char[]{PUIN_SEPARATOR_CHAR});
			// Drops the first two parts ("label" and the property name); the origin PUIN is all
			// that follows. With fewer than two parts the array length is negative and
			// construction throws.
			string[] origin_split = new string[s.Length - 2];
			Array.Copy(s, 2, origin_split, 0, origin_split.Length);
			// Int32.MaxValue makes merge join every token.
			return merge(origin_split, Int32.MaxValue);
		}


		/// <summary>
		/// builds a PUIN for an SCI element
		/// </summary>
		/// <param name="sciElement"></param>
		/// <param name="qname">differs from sciElement's qualified name when 
		/// paramaters are stated as uml-malted normal form</param>
		/// <returns></returns>
		public static string buildNodePUIN(SciElement sciElement, string qname) {
			// A namespace with an empty qualified name is the project root, so it gets a project
			// PUIN instead of a node PUIN.
			if (sciElement is SciNamespace && sciElement.QualifiedName.Length == 0) {
				return buildProjectPUIN(sciElement.Project);
			}

			string domain       = null;
			string elementType  = null;
			string project      = null;
			string location     = null;

			domain = getPUINDomain(sciElement);
			elementType = getNodeSubdomain(sciElement);
			getUINBuildingInfo(sciElement, out project, out location);

			//PUIN_VERSION_10_ESCAPED:
			//see if uml project should be escaped
			escapeUinDelimitersWithinProjectName(ref project);

			string retVal = null;
			// UML PUINs put the project before the location; every other domain puts the location
			// first. The parsing regexes rely on this order, so keep both builders in step.
			if (domain == PUIN_DOMAIN_UML) {
				retVal = merge(new string[] {domain, elementType, project, location, qname}, Int32.MaxValue);
			} else {
				retVal = merge(new string[] {domain, elementType, location, project, qname}, Int32.MaxValue);
			}

			return retVal;
		}


		public static string buildNodePUIN(string domain, string elementtype, string project, string location, string qname) {
			string retVal = null;

			//PUIN_VERSION_10_ESCAPED:
			//see if uml project should be escaped
			escapeUinDelimitersWithinProjectName(ref project);

			// Same field order rule as the element based overload above.
			if (domain == PUIN_DOMAIN_UML) {
				retVal = merge(new string[] {domain, elementtype, project, location, qname}, Int32.MaxValue);
			} else {
				retVal = merge(new string[] {domain, elementtype, location, project, qname}, Int32.MaxValue);
			}

			return retVal;
		}


		/// <summary>
		/// builds a PUIN for an SCI link element
		/// </summary>
		/// <param name="sciElement"></param>
		/// <returns></returns>
		public static string buildLinkPUIN(SciElement sciElement) {
			return buildLinkPUIN(sciElement, null);
		}


		/// <summary>
		/// builds a PUIN for an SCI link element
		/// </summary>
		/// <param name="sciElement"></param>
		/// <param name="forcedSubdomain">overrides inferred sci element subdomain. May be null</param>
		/// <returns></returns>
		public static string buildLinkPUIN(SciElement sciElement, string forcedSubdomain) {
			string domain       = null;
			string subdomain    = null;
			string project      = null;
			string location     = null;
			string qname        = null;

			domain = getPUINDomain(sciElement);
			subdomain = (forcedSubdomain == null) ? getLinkSubdomain(sciElement) : forcedSubdomain;
			getUINBuildingInfo(sciElement, out project, out location);

			//PUIN_VERSION_10_ESCAPED:
			//see if uml project should be escaped
			escapeUinDelimitersWithinProjectName(ref project);

			qname = sciElement.QualifiedName;

			return merge(new string[] {domain, subdomain, location, project, qname}, Int32.MaxValue);
		}


		/// <summary>
		/// builds a PUIN for an SCI project node
		/// </summary>
		/// <param name="projectName"></param>
		/// <param name="library"></param>
		/// <returns></returns>
		public static string buildProjectPUIN(string projectName, bool library) {
			// PUIN_VERSION_10_ESCAPED:
			escapeUinDelimitersWithinProjectName(ref projectName);

			if (!library) {
				return buildProjectPUIN_Source(projectName);
			} else {
				return buildProjectPUIN_Library(projectName);
			}
		}


		/// <summary>
		/// Builds a puin for the given <code>SciProject</code>
		/// </summary>
		/// <param name="sciProject"></param>
		/// <returns></returns>
		public static string buildProjectPUIN(SciProject sciProject) {
			string location = (sciProject.Kind == SciProjectKind.Project ? PUIN_LOCATION_SRC : PUIN_LOCATION_LIB);

			// PUIN_VERSION_10_ESCAPED:
			string projectName = sciProject.Name;
			escapeUinDelimitersWithinProjectName(ref projectName);

			// Project PUINs always have three fields, "project:src|lib:name", e.g.
			// "project:src:App".
			return merge(new string[] {PUIN_DOMAIN10_PROJECT, location, projectName}, Int32.MaxValue);
		}


		/// <summary>
		/// builds a PUIN for an SCI project node that was
		/// added to Together not from source code
		/// </summary>
		/// <param name="projectName"></param>
		/// <returns></returns>
		public static string buildProjectPUIN_Library(string projectName) {
			// This builder does not escape the name itself; callers that bypass
			// buildProjectPUIN(string, bool) must escape ':' first.
			string location = PUIN_LOCATION_LIB;

			return merge(new string[] {PUIN_DOMAIN10_PROJECT, location, projectName}, Int32.MaxValue);
		}


		/// <summary>
		/// builds a PUIN to SCI project node that was added to Together
		/// from source code
		/// </summary>
		/// <param name="projectName"></param>
		/// <returns></returns>
		public static string buildProjectPUIN_Source(string projectName) {
			string location = PUIN_LOCATION_SRC;

			// PUIN_VERSION_10_ESCAPED:
			escapeUinDelimitersWithinProjectName(ref projectName);

			return merge(new string[] {PUIN_DOMAIN10_PROJECT, location, projectName}, Int32.MaxValue);
		}
		

		/// <summary>
		/// builds new PUIN for package child
		/// </summary>
		/// <param name="parentPuin"></param>
		/// <param name="packageName"></param>
		/// <returns></returns>
		public static string buildChildPackagePUIN(string parentPuin, string packageName) {
			string 	retUin = null;

			// project uin
			if (isProjectPUIN(parentPuin)) {
				string project, domain, location;

				// The project name comes back unescaped; buildPackagePUIN escapes it again.
				UniqueNameUtil.convertUin2Qualified(parentPuin, out project, out domain, out location);
				retUin = buildPackagePUIN(project, packageName, location);

				
			} else if (isUmlPackagePUIN(parentPuin)) {
				// A UML package child just adds ".name" to the parent's qualified name, e.g.
				// "uml:package:P:src:a" becomes "uml:package:P:src:a.b".
				retUin = parentPuin + UniqueNameUtil.PUIN_NEST_SEPARATOR_CHAR + packageName;
			}

			return retUin;
		}


		/// <summary>
		/// builds a PUIN for a package
		/// </summary>
		/// <param name="project"></param>
		/// <param name="qualifiedName"></param>
		/// <param name="location"></param>
		/// <returns></returns>
		public static string buildPackagePUIN(string project, string qualifiedName, string location) {
			string domain 		= PUIN_DOMAIN_UML;
			string elementType 	= PUIN_SUBDOMAIN_PACKAGE;

			//PUIN_VERSION_10_ESCAPED:
			//see if uml project should be escaped
			escapeUinDelimitersWithinProjectName(ref project);

			string retVal = merge(new string[] {domain, elementType, project, location, qualifiedName}, Int32.MaxValue);

			return retVal;
		}
		#endregion

		#region Runtime UIN stuff

		/// <summary>
		/// converts uin of runtime element that was built with buildAssociationClassLinkAspectNodePUIN()
		/// into uin of runtime association class package element.
		/// </summary>
		/// <param name="assClassLinkAspectUin"></param>
		/// <returns></returns>
		public static string extractAssociationClassUin(string assClassLinkAspectUin) {
			string retValue = null;
			// Returns null unless the suffix is present, so a plain node PUIN is never cut short.
			if ((assClassLinkAspectUin != null) && assClassLinkAspectUin.EndsWith(UniqueNameUtil.ASSOCIATION_CLASS_LINK_APECT_UIN_SUFFIX)) {
				retValue = assClassLinkAspectUin.Substring(0, assClassLinkAspectUin.Length - UniqueNameUtil.ASSOCIATION_CLASS_LINK_APECT_UIN_SUFFIX.Length);
			}
			return retValue;
		}
		#endregion

		#region Deprecated methods
		/// <summary>
		/// converts colorfully named PUINs or UINs into Together's XVersion pattern
		/// </summary>
		/// <param name="refUin"></param>
		/// <returns></returns>
		public static string convertOldUin(string refUin) {
			string retString = refUin;

			// Only version 1.0 "source:" PUINs are converted; anything else is returned unchanged.
			if (refUin.StartsWith("source:")) {
				string[] splitted = refUin.Split(new char[]{':'});
				// isVersion10SourceUin also accepts PUINs with fewer than 5 parts, so the length
				// check below is still needed before indexing.
				if (isVersion10SourceUin(splitted)) {
					if (splitted.Length > 2) {
						string projectName = splitted[1];
						string qualifiedName = splitted[2];

						SciProject selectedProject = null;
						// find project
						foreach (SciProject p in SciModelAccess.Model.Projects()) {
							if (p.Name == projectName) {
								selectedProject = p;
								break;
							}
						}

						if (selectedProject != null) {
							// search class
							SciElement foundElement = selectedProject.FindClass(qualifiedName);
							// search member
							if (foundElement == null) {
								foundElement = selectedProject.FindMember(qualifiedName);
							}
							// search namespace
							if (foundElement == null) {
								foundElement = selectedProject.FindNamespace(qualifiedName);
							}

							// create new uin if element was found
							if (foundElement != null) {
								retString = buildNodePUIN(foundElement);
							}
						}
					}
				}
			}

			return retString;
		}

		/// <summary>
		/// Encodes reference uin
		/// </summary>
		/// <param name="runtimeReferenceUid"></param>
		/// <param name="referenceOriginUid"></param>
		/// <returns></returns>
		public static string encodeReferenceUin(string runtimeReferenceUid, string referenceOriginUid) {
			// The result can be split back only if neither part contains '%'.
			return runtimeReferenceUid + "%" + referenceOriginUid;
		}

		/// <summary>
		/// Encodes puin together with its parent's puin
		/// </summary>
		/// <param name="puin"></param>
		/// <param name="parentPuin"></param>
		/// <returns></returns>
		public static string encodeParentUin(string puin, string parentPuin) {
			return puin + "%parentuin%" + parentPuin;
		}

		/// <summary>
		/// Decodes reference uin
		/// </summary>
		/// <param name="runtimeReferenceUid"></param>
		/// <param name="originUid"></param>
		/// <returns></returns>
		public static string decodeReferenceUin(string runtimeReferenceUid, out string originUid) {
			originUid = null;
			string[] split = runtimeReferenceUid.Split(new char[]{'%'});
			// With any '%' count other than one, no origin is returned and the first segment comes
			// back as the reference.
			if (split.Length == 2) {
				originUid = split[1];
			}
			return split[0];
		}

		/// <summary>
		/// Decodes puin that was encoded with encodeParentUin()
		/// </summary>
		/// <param name="deltaProvidedUin"></param>
		/// <param name="parentUin"></param>
		/// <returns></returns>
		public static string decodeParentUin(string deltaProvidedUin, out string parentUin) {
			parentUin = null;
			string retValue = deltaProvidedUin;

			string[] split = deltaProvidedUin.Split(new char[]{'%'});
			// Only exactly "uin%parentuin%parent" is decoded; if either PUIN holds '%' the input
			// is returned unchanged and parentUin stays null.
			if (split.Length == 3) {
				if (split[1] == "parentuin") {
					parentUin = split[2];
					retValue = split[0];
				}
			}
			return retValue;
		}
		#endregion


		#region Old-related stuff

		#region V_1_0
		/// <summary>
		/// converts a path below root into a namespace
		/// </summary>
		/// <param name="path"></param>
		/// <param name="root"></param>
		/// <returns></returns>
		public static string pathToNamespace(string path, string root) {

			string retVal = null;

			// Matching is by plain string prefix, so a root of "C:\a" also matches "C:\ab\x".
			// Returns null when path is not under root.
			if (path.StartsWith(root)) {
				// cut off root from path
				string noRootPath = path.Substring(root.Length);

				// cut off leading and trailing delimiters if present
				string trimmedPath = noRootPath.Trim(new char[]{Path.DirectorySeparatorChar});

				// split path and construct namespace atoms
				string[] split = trimmedPath.Split(new char[]{Path.DirectorySeparatorChar});
				StringBuilder retBuilder = new StringBuilder();
				for (int i=0; i<split.Length; i++) {
					retBuilder.Append(split[i]);
					// No separator is added while the builder is still empty, so leading empty
					// segments do not give a leading dot.
					if ((i<split.Length-1)&&(retBuilder.Length>0)) {
						retBuilder.Append(UniqueNameUtil.PUIN_NEST_SEPARATOR_CHAR);
					}
				}

				retVal = retBuilder.ToString();
			}
			return retVal;
		}

		#endregion

		#endregion

		#region Private methods

		private static string getPUINDomain(SciElement sciElement) {
			string retVal = null;


			// Packages are always in the UML domain, whatever language their project uses.
			if (sciElement.Kind == SciElementKind.Namespace) {
				retVal = PUIN_DOMAIN_UML;
			} else {
				retVal = getPUINDomain(sciElement.Language);
			}

			return retVal;
		}


		private static string getPUINDomain(SciProject sciProject) {
			return getPUINDomain(sciProject.Language);
		}


		/// <summary>
		/// Only the listed languages map to a domain; any other language gives null, and the PUIN
		/// then starts with an empty field.
		/// </summary>
		private static string getPUINDomain(string language) {
			string retVal = null;
			switch(language) {
				case PUIN_DOMAIN_CSHARP:
				{
					retVal = PUIN_DOMAIN_CSHARP;
					break;
				}
				case PUIN_DOMAIN_CPP:
				{
					retVal = PUIN_DOMAIN_CPP;
					break;
				}
				case PUIN_DOMAIN_DELPHI:
				{
					retVal = PUIN_DOMAIN_DELPHI;
					break;
				}
				case PUIN_DOMAIN_VBNET:
				{
					retVal = PUIN_DOMAIN_VBNET;
					break;
				}
				case PUIN_DOMAIN_MSIL:
				{
					retVal = PUIN_DOMAIN_MSIL;
					break;
				}
			}

			return retVal;
		}


		public static string getNodeSubdomain(SciElement element) {
            string retVal = null;

			switch (element.Kind) {

				// PUIN_ELEMENTTYPE_CLASS
				case SciElementKind.Class: 
					case SciElementKind.Interface: 
					case SciElementKind.Struct: 
					case SciElementKind.Enum:
					case SciElementKind.Delegate: 
					case SciElementKind.Module: 
					case SciElementKind.Union: 
					case SciElementKind.TypeDef: 
				{
					retVal = PUIN_ELEMENTTYPE_CLASS;
					break;
				} 

				// PUIN_ELEMENTTYPE_EVENT
				case SciElementKind.Event: 
				{
					retVal = PUIN_ELEMENTTYPE_EVENT;
					break;
				} 

				// PUIN_ELEMENTTYPE_OPERATION
				case SciElementKind.Constructor: 
				case SciElementKind.Destructor: 
				{
					retVal = PUIN_ELEMENTTYPE_OPERATION;
					break;
				} 

				// PUIN_ELEMENTTYPE_FIELD
				case SciElementKind.Field: 
				{
					retVal = PUIN_ELEMENTTYPE_FIELD;
					break;
				} 

				// PUIN_ELEMENTTYPE_PROPERTY
				case SciElementKind.Property: 
				{
					retVal = PUIN_ELEMENTTYPE_PROPERTY;
					break;
				} 

				// PUIN_ELEMENTTYPE_OPERATION
				case SciElementKind.Method: 
				case SciElementKind.Property_Get: 
				case SciElementKind.Property_Set: 
				{
					retVal = PUIN_ELEMENTTYPE_OPERATION;
					break;
				} 

				// PUIN_ELEMENTTYPE_OPERATION
				case SciElementKind.Procedure: 
				case SciElementKind.Indexer: 
				case SciElementKind.OPERATOR_METHOD: 
				case SciElementKind.Event_Add: 
				case SciElementKind.Event_Remove: 
				{
					retVal = PUIN_ELEMENTTYPE_OPERATION;
					break;
				} 

				// package
				case SciElementKind.Namespace: 
				{
					retVal = UniqueNameUtil.PUIN_SUBDOMAIN_PACKAGE;
					break;
				}

				// UNKNOWN and any kind not listed give null, which merges as an empty element type
				// field.
				case SciElementKind.Other: 
				{
					break;
				} 
			}
			return retVal;
		}


		private static string getLinkSubdomain(SciElement element) {
			string retVal = null;

			switch (element.Kind) {

				// A CLASS gets the connector subdomain here and not the class element type used
				// for nodes.
				case SciElementKind.Class:
				{
					retVal = PUIN_ELEMENTTYPE_CONNECTOR;
					break;
				}


				case SciElementKind.Inheritance:
				{
					// An inheritance link is an implementation or a generalization depending on
					// its Implementation flag.
					if (((SciInheritance)element).Implementation) {
						retVal = PUIN_ELEMENTTYPE_IMPLEMENTATION;
					} else {
						retVal = PUIN_ELEMENTTYPE_GENERALIZATION;
					}
					break;
				}

				case SciElementKind.Event:
				case SciElementKind.Method:
				case SciElementKind.Property:
				case SciElementKind.Indexer:
				case SciElementKind.Field:
				{
					retVal = PUIN_ELEMENTTYPE_ASSOCIATION;
					break;
				}
			}

			return retVal;
		}



		private static void getUINBuildingInfo(SciElement 	element,
											   out string 	project,
											   out string 	location) {
			SciProject sciProject = element.Project;

			// Every project kind other than LIBRARY is reported as "src".
			if (sciProject.Kind == SciProjectKind.Library) {
				location = PUIN_LOCATION_LIB;
			} else {
				location = PUIN_LOCATION_SRC;
			}
			project   = sciProject.Name;
		}


		/// <summary>
		/// Defaults to true; it is false only when there are at least 5 parts and the third part is
		/// one of the old link markers in _oldLinkCompat.
		/// </summary>
		public static bool isVersion10SourceUin(string[] split) {
			bool retVal = true;
			if (split.Length >= 5) {
				string possibleDomain = split[2];
				if (_oldLinkCompat[possibleDomain] != null) {
					retVal = false;
				}
			}
			return retVal;
		}

		public static int guessVersion(string puin) {
			int retVal = -1;
			
			string firstToken = null;
			
			try {
				// A PUIN with no ':' makes Substring throw with a length of -1; that is caught and
				// reported as version -1, as is a null PUIN.
				firstToken = puin.Substring(0, puin.IndexOf(':'));
			} catch (Exception) {
				return -1;
			}

			// Version 1.0 domains are checked first, so "project" and "source" never count as
			// X-version even if they were added to _xDomains.
			if (_10_domainMapping[firstToken] != null) {
				retVal = (int)PUINVersion.VERSION_10;
			} else if (_xDomains.Contains(firstToken)) {
				retVal = (int)PUINVersion.VERSION_X;
			}

			return retVal;
		}


		public static bool isSourceCodePUIN(string puin) {
			bool retVal = false;

			string firstToken = null;

			if (puin != null) {
				int index = puin.IndexOf(PUIN_SEPARATOR_CHAR);
				if (index != -1) {
					try {
						firstToken = puin.Substring(0, index);
					} catch (Exception) {
					}
				}
			}

			// The check is on the first field only; the rest of the PUIN is not validated.
			if ((firstToken != null) && _xDomainsSrc.Contains(firstToken)) {
				retVal = true;
			}

			return retVal;
		}

		public static bool isUmlPackagePUIN(string puin) {
			bool retVal = false;

			string firstToken = null;

			if (puin != null) {
				int index = puin.IndexOf(PUIN_SEPARATOR_CHAR);
				if (index != -1) {
					try {
						firstToken = puin.Substring(0, index);
					} catch (Exception) {
					}
				}
			}

			// Equals with a null argument returns false, so null or ':'-less input is not a
			// package PUIN.
			retVal = UniqueNameUtil.PUIN_DOMAIN_UML.Equals(firstToken);
			return retVal;
		}

		/// <summary>
		/// returns true if element with given uin is located 
		/// in library (part of car, archive etc)
		/// </summary>
		/// <param name="puin"></param>
		/// <returns></returns>
		public static bool isLibraryPUIN(string puin) {
			string project, domain, location;
			UniqueNameUtil.convertUin2Qualified(puin, out project, out domain, out location);
			// Only X-version MSIL or UML PUINs and version 1.0 project PUINs can report "lib";
			// X-version source PUINs always parse as "src".
			return UniqueNameUtil.PUIN_LOCATION_LIB == location;
		}


		public static bool isProjectPUIN(string puin) {
			// Plain prefix test without the ':', so any string starting with "project" passes.
			return (puin != null) && puin.StartsWith(PUIN_DOMAIN10_PROJECT);
		}

		/// <summary>
		/// returns true is uin is property reference element uin
		/// </summary>
		/// <param name="puin"></param>
		/// <returns></returns>
		public static bool isPropertyReferencePUIN(string puin) {
			// Plain prefix test without the ':', so any string starting with "label" passes.
			return (puin != null) && puin.StartsWith(PUIN_DOMAIN_LABEL);
		}


		public static bool isAutodependencyRuntimeUin(string uin) {
			return (uin != null) && uin.StartsWith(PUIN_FAKEDOMAIN_RUNTIME_AUTODEPENDENCY);
		}


		/// <summary>
		/// returns old uin of child of type childType which
		/// will be presented after parent or child element modification
		/// </summary>
		/// <param name="oldParentUin"></param>
		/// <param name="newParentUin"></param>
		/// <param name="newChildUin"></param>
		/// <returns></returns>
		public static string getOldUinOfChild(string oldParentUin, string newParentUin, string newChildUin) {

			string parentProject;       string newParentProject;        string newChildProject;
			string parentDomain;        string newParentDomain;			string newChildDomain;
			string parentLocation;      string newParentLocation;       string newChildLocation;
			string parentElementType;   string newParentElementType;    string newChildElementType;
			string parentQualifiedName; string newParentQualifiedName;  string newChildQualifiedName;

			// convert parent's to qualified name
			parentQualifiedName = UniqueNameUtil.convertUin2Qualified(oldParentUin, out parentProject,
				out parentDomain, out parentLocation, out parentElementType);
			newParentQualifiedName = convertUin2Qualified(newParentUin, out newParentProject,
				out newParentDomain, out newParentLocation, out newParentElementType);
			newChildQualifiedName= convertUin2Qualified(newChildUin, out newChildProject,
				out newChildDomain, out newChildLocation, out newChildElementType);

			//handle constructors and destructors
			int paramsStart = newChildQualifiedName.IndexOf('(');
			bool isConstructor = false;
			bool isDestructor = false;
			string constructorDestructorTrail = null;
			string constructorTrail = null;
			string destructorTrail = null;

			// A qualified name with no "(" is never treated as a constructor or destructor.
			if (paramsStart != -1) {				
				string methodNamePrefix = newChildQualifiedName.Substring(0, paramsStart);
				string[] nameTokens = methodNamePrefix.Split(new char[]{'.'});

				// At least two name parts are needed to compare the member name with the type name
				// before it.
				if (nameTokens.Length > 1) {
					// A member whose last name part equals the part before it counts as a
					// constructor, e.g. "RenamedProgram.RenamedProgram(...)"; after a class rename
					// its name has to become the old class's simple name too.
					isConstructor = (nameTokens[nameTokens.Length-1] == nameTokens[nameTokens.Length-2]);
					// Any last part starting with "~" counts as a destructor, whatever follows the
					// tilde.
					isDestructor = nameTokens[nameTokens.Length-1].StartsWith("~");

					if (isConstructor || isDestructor) {
						// The trail includes the leading "." and the opening "(" so only the
						// member name itself is replaced, not a type of the same name inside the
						// parameter list.
						constructorDestructorTrail = ("." + nameTokens[nameTokens.Length-1] + "(");
						destructorTrail = "." + "~" + getSimpleName(parentQualifiedName) + "(";
						constructorTrail = "." + getSimpleName(parentQualifiedName) + "(";
					}
				}
			}

			// An empty qualified name (a project or root) gets no trailing dot, so an empty old
			// prefix turns the new prefix into nothing instead of a lone ".".
			if (parentQualifiedName != String.Empty) {
				parentQualifiedName = parentQualifiedName + UniqueNameUtil.PUIN_NEST_SEPARATOR_CHAR;
			}
			if (newParentQualifiedName != String.Empty) {
				newParentQualifiedName = newParentQualifiedName + UniqueNameUtil.PUIN_NEST_SEPARATOR_CHAR;
			}
			
			// Prefixes are matched as plain substrings, so "A.B." also rewrites any later "A.B."
			// inside parameter types; the trailing dot from the steps above stops "A.B" from
			// matching "A.BC". Example: new parent "Wtf.MooClass", old
			// "ConsoleApplication1.Program", child "Wtf.MooClass.Main(System.String[])" gives
			// "ConsoleApplication1.Program.Main(System.String[])".
			string oldChildQualifiedName = (newParentQualifiedName == String.Empty)
				? parentQualifiedName + newChildQualifiedName
				: newChildQualifiedName.Replace(newParentQualifiedName, parentQualifiedName);

			//handle constructors and destructors
			if (isConstructor || isDestructor) {
				// This runs after the prefix rewrite, so the trail built from the new child name
				// is searched in the already rewritten string. Example: "Program.RenamedProgram("
				// becomes "Program.Program(".
				oldChildQualifiedName = oldChildQualifiedName.Replace(constructorDestructorTrail, 
										 isDestructor ? destructorTrail : constructorTrail);
			}

			//assemble old puin
			string retChildUin = buildNodePUIN(newChildDomain, newChildElementType,
											   newChildProject, newChildLocation,
											   oldChildQualifiedName);
			return retChildUin;
		}

		/// <summary>
		/// Returns the last dot separated part of the name before any parameter list. Example:
		/// "A.B.C(int)" gives "C"; a name with no dots is returned whole.
		/// </summary>
		private static string getSimpleName(string qname) {
			int paramsStart = qname.IndexOf('(');
			string[] nameTokens = paramsStart == -1 ? qname.Split(new char[]{'.'}) : qname.Substring(0, paramsStart).Split(new char[]{'.'});
			return nameTokens[nameTokens.Length-1];
		}


		/// <summary>
		/// merges all tokens starting with the token at index first
		/// </summary>
		/// <param name="tokens"></param>
		/// <param name="first"></param>
		/// <returns></returns>
		private static string mergeFrom(string[] tokens, int first) {
			StringBuilder merger = new StringBuilder();

			// Example: {"a","b","c"} from index 1 gives "b:c"; a start at or past the end gives
			// "".
			for (int i=first; i<tokens.Length; i++) {
				merger.Append(tokens[i]);
				if (i+1<tokens.Length) {
					merger.Append(UniqueNameUtil.PUIN_SEPARATOR_CHAR);
				}
			}
			return merger.ToString();
		}
		#endregion

		#region Source PUINs convertersconvertX

		/// <summary>
		/// converts version 1.0 source and project uins to qualified format
		/// </summary>
		/// <param name="puin"></param>
		/// <param name="project"></param>
		/// <param name="domain"></param>
		/// <param name="location"></param>
		/// <param name="elementType"></param>
		/// <returns></returns>
		private static string convert10(string puin, out string project, out string domain, out string location, out string elementType) {
			string retValue = null;

			// defaults null
			project  	= null;
			domain		= null;
			location	= null;
			elementType = null;

			// Parts: "source:project:qname", or for old link PUINs
			// "source:?:linkmarker:project:qname..." where the qualified name keeps its inner ':'.
			if ((puin!=null) && puin.StartsWith("source:")) {
				if (puin.IndexOf(":") != -1) {
					string[] sourceTokens = puin.Split(new char[]{':'});
					if (isVersion10SourceUin(sourceTokens)) {
						project  = sourceTokens[1];
						retValue = sourceTokens[2];
					} else {
						retValue = mergeFrom(sourceTokens, 4);
						project  = sourceTokens[3];
					}
				}
			} else if ((puin!=null) && puin.StartsWith("project:")) {
				// project without qualified name is because of old version

				retValue = "";

				try {
					string[] projectTokens = puin.Split(new char[]{':'});

					// old project uin must have strict parameters count
					if (projectTokens.Length == 3) {
						project = projectTokens[2];
					} else {
						// create a project name from remaining tokens
						project = mergeFrom(projectTokens, 2);
					}
					location = projectTokens[1];
				} catch (IndexOutOfRangeException) {
				}
			}

			return retValue;
		}


		// XVERSION

		private static string convertXSourceCode(string puin, out string project,
			out string domain, out string location, out string elementType) {
			string retValue 	= null;

			// default nulls
			project 	= null;
			domain  	= null;
			location 	= null;
			elementType = null;
			
			//suppress RegularExpressions.Match exception
			try {
				// apply REGULAR EXPRESSION matcher for source puins
				Match finalMatch = _xVersionSC_UIN.Match(puin);

				// Patterns are tried in order source, MSIL, UML; the first match wins. Location is
				// always "src" for source code PUINs, even when a location field was present.
				if (finalMatch.Success) {
					retValue     = finalMatch.Result(REGEX_MATCH_QNAME);
					project      = finalMatch.Result(REGEX_MATCH_PROJECT);
					location     = PUIN_LOCATION_SRC;
					domain       = puin.Substring(0, puin.IndexOf(':'));
					elementType  = finalMatch.Result(REGEX_MATCH_ELEMENTTYPE);
				} else {
					// match MSIL version
					finalMatch = _xVersionMSIL_UIN.Match(puin);
					if (finalMatch.Success) {
						retValue    = finalMatch.Result(REGEX_MATCH_QNAME);
						project     = finalMatch.Result(REGEX_MATCH_PROJECT);
						domain      = PUIN_DOMAIN_MSIL;
						location    = finalMatch.Result(REGEX_MATCH_LOCATION);
						elementType = finalMatch.Result(REGEX_MATCH_ELEMENTTYPE);
					} else {
						// match UML version
						finalMatch = _xVersionUML_UIN.Match(puin);
						if (finalMatch.Success) {
							retValue    = finalMatch.Result(REGEX_MATCH_QNAME);
							project     = finalMatch.Result(REGEX_MATCH_PROJECT);
							domain      = PUIN_DOMAIN_UML;
							location    = finalMatch.Result(REGEX_MATCH_LOCATION);
							elementType = PUIN_SUBDOMAIN_PACKAGE;
						}
					}
				}
			} catch (Exception) {
			}

			return retValue;
		}

		#endregion

        #region Old 1.0 stuff

		/// <summary>
		/// escapes xml special characters (&lt; and &gt;)
		/// </summary>
		/// <param name="normalString"></param>
		/// <returns></returns>
		public static string encodeXmlSpecialChars(string normalString) {
			return normalString.Replace("<", "&lt;")
				.Replace(">", "&gt;");
		}

		/// <summary>
		/// returns qname of a non-specialized generic. Populates parameter with 
		/// formal generic parameter
		/// FOR EXAMPLE: for System.Collections.Hashtable&lt;string,int&gt; this
		/// method will return System.Collections.Hashtable&lt;2&gt;
		/// </summary>
		/// <param name="qname"></param>
		/// <param name="genericParams"></param>
		/// <returns></returns>
		public static string getNonspecializedQualifiedName(string qname, out string genericParams) {
			genericParams = String.Empty;

			// Only the first "<...>" pair is looked at for the check; nested generics end at the
			// first '>'.
			Regex r = new Regex(@"\<(?<gparam>[^\>]+)\>",
				RegexOptions.CultureInvariant);

			Match m = r.Match(qname);
			if (m.Success) {
				genericParams = m.Result("${gparam}");
				try {
					// no need to return as already non-specialized
					Int32.Parse(genericParams);
					genericParams = String.Empty;
					return qname;
				} catch (Exception) {
				}
			}

			string retVal = qname;
			// genericParams is never null here; when there is no "<...>", Split yields one part,
			// but Replace then finds no match and the name is returned unchanged.
			if (genericParams != null) {
				int gpCount = genericParams.Split(new char[]{','}).Length;
				// Every "<...>" group is replaced with the count from the first group. Example:
				// "Hashtable<string,int>" gives "Hashtable<2>" and genericParams "string,int".
				retVal = r.Replace(qname, new MatchEvaluator(delegate(Match moo) {
					return "<" + gpCount + ">";
				}));
			}

			return retVal;
		}

		/// <summary>
		/// Splits extends list by comma delimiter appended as per qname - i.e. with generic params
		/// </summary>
		/// <param name="extendsList"></param>
		/// <returns></returns>
		public static string[] splitExtendsList(string extendsList) {
			// Items are matched left to right; a trailing comma is taken with each item. Generic
			// arguments containing '>' or nested generics are not split correctly by this pattern.
			Regex r = new Regex(@"(?<classqn>[\w\.]+)(\<(?<gparam>[^\>]+)\>)?\,?");

			List<string> l = new List<string>();
			for (Match m = r.Match(extendsList); m.Success; m = m.NextMatch()) {
				string classqn = m.Result("${classqn}");
				string genericParams = m.Result("${gparam}");
				// A missing gparam group reads as an empty string, so non-generic names come back
				// with no angle brackets.
				string template = (genericParams == String.Empty) ? "{0}" : "{0}<{1}>";
				string qn = String.Format(template, classqn, genericParams);
				l.Add(qn);
			}
			return l.ToArray();
		}
		#endregion

		#region Tokens
		/// <summary>
		/// merges the tokens before index last
		/// </summary>
		/// <param name="tokens"></param>
		/// <param name="last"></param>
		/// <returns></returns>
		private static string merge(string[] tokens, int last) {
			// Throws on an empty array. Joins tokens[0] up to tokens[last-1] with ':'; null tokens
			// are added as empty text.
			StringBuilder merger = new StringBuilder(tokens[0]);

			// Example: {"uml","package","P","src","a.b"} with Int32.MaxValue gives
			// "uml:package:P:src:a.b".
			for (int i=1; (i<tokens.Length) && (i<last); i++) {
				merger.Append(UniqueNameUtil.PUIN_SEPARATOR_CHAR);
				merger.Append(tokens[i]);
			}
			return merger.ToString();
		}
		#endregion
		static UniqueNameUtil() {
			// match for csharp and vb.net members
			_csMemberUin = new Regex(@"^(csharp|vbnet):(?<elementtype>\w*):(?<location>\w+):(?<project>[-\w\s\.\+\!,;\'\`\$\(\)\=\@\[\]\^_`\~\{\}]+):(?<qname>[\(\)\.,\@\&\[\]\w\s]+)",
				RegexOptions.Compiled | RegexOptions.CultureInvariant);

			_vbMemberUin = new Regex(@"^(csharp|vbnet):(?<elementtype>\w*):(?<location>\w+):(?<project>[-\w\s\.\+\!\,\'\(\)\;\=\@\[\]\^_`\~\{\}]+):(?<qname>[\(\)\.,\@\&\[\]\w\s]+)",
				RegexOptions.Compiled | RegexOptions.CultureInvariant);

			// old uins sets
			_10_domainMapping = new Hashtable();
			_oldLinkCompat = new Hashtable();
			_xDomains = new Hashset();
			_xDomainsSrc = new Hashset();
			_domains = new Hashset();

			// Each marker is the text before its trailing ':', i.e. "node" and "link"; these are
			// the old link markers checked in isVersion10SourceUin.
			string csLinkToLibProject = "node:".Substring(0, "node:".Length-1);
			string csLinkToSrcProject = "link:".Substring(0, "link:".Length-1);

			_oldLinkCompat.Add(csLinkToLibProject, csLinkToLibProject);
			_oldLinkCompat.Add(csLinkToSrcProject, csLinkToSrcProject);

			// only project domain
			_10_domainMapping.Add(PUIN_DOMAIN10_PROJECT, PUIN_DOMAIN10_PROJECT);
			_10_domainMapping.Add(PUIN_DOMAIN10_SOURCE, PUIN_DOMAIN10_PROJECT);

			// XVERSION		
			// default domains
			_xDomains.Add(PUIN_DOMAIN_CSHARP);
			_xDomains.Add(PUIN_DOMAIN_CPP);
			_xDomains.Add(PUIN_DOMAIN_VBNET);
			_xDomains.Add(PUIN_DOMAIN_DESIGN);
			_xDomains.Add(PUIN_DOMAIN_UML);
			_xDomains.Add(PUIN_DOMAIN_JDT);
			_xDomains.Add(PUIN_DOMAIN_MSIL);
			_xDomains.Add(PUIN_DOMAIN_DELPHI);
			_xDomains.Add(PUIN_DOMAIN_ECO);

			//source domains
			_xDomainsSrc.Add(PUIN_DOMAIN_CSHARP);
			_xDomainsSrc.Add(PUIN_DOMAIN_CPP);
			_xDomainsSrc.Add(PUIN_DOMAIN_VBNET);
			_xDomainsSrc.Add(PUIN_DOMAIN_MSIL);
			_xDomainsSrc.Add(PUIN_DOMAIN_UML);
			_xDomainsSrc.Add(PUIN_DOMAIN_JDT);
			_xDomainsSrc.Add(PUIN_DOMAIN_DELPHI);
			_xDomainsSrc.Add(PUIN_DOMAIN_ECO);

			//old style domains
			_domains.Add(PUIN_DOMAIN_CSHARP);
			_domains.Add(PUIN_DOMAIN_CPP);
			_domains.Add(PUIN_DOMAIN_VBNET);
			_domains.Add(PUIN_DOMAIN_JDT);
			_domains.Add(PUIN_DOMAIN_DELPHI);
			_domains.Add(PUIN_DOMAIN_ECO);

			// build xversion regex SourceCode			
			StringBuilder sb = new StringBuilder("^(");
			// The source code pattern is built from _domains, which lacks design, MSIL and UML, so
			// those PUINs fall through to the MSIL and UML patterns in convertXSourceCode.
			string[] domainTokens = (string[])_domains.ToArray(typeof(string));
			sb.Append(string.Join("|", domainTokens));

			// Element type and location are optional together, so "domain:project:qname" also
			// matches, with empty element type.
			sb.Append("):((?<" + "elementtype" + ">\\w*):(?<" + "location" + ">\\w+):)?");
			
			// The left part is taken before the project and qname parts are added, so it stops
			// after the optional type and location fields.
			_regex_sourcecode_left = sb.ToString();		
			_regex_sourceCode = sb.Append(UniqueNameUtil.REGEX_REGEX_PROJECT).Append(UniqueNameUtil.REGEX_SOURCECODE_RIGHTPART).ToString();

			_xVersionSC_UIN = new Regex(REGEX_XVERSION_SOURCECODE_UIN, 
				RegexOptions.Compiled | RegexOptions.CultureInvariant);

			_xVersionMSIL_UIN = new Regex(REGEX_XVERSION_MSIL_UIN, 
				RegexOptions.Compiled | RegexOptions.CultureInvariant);

			_xVersionUML_UIN = new Regex(REGEX_XVERSION_UML_UIN, 
				RegexOptions.Compiled | RegexOptions.CultureInvariant);
		}

		/// <summary>
		/// Sample runs of parsing and of old child PUIN rebuilding for moves, renames, constructors
		/// and destructors.
		/// </summary>
		public static void Main(string[] argv) {
			string project, domain, location, elementType;
			string qname = convertXSourceCode("csharp:e_field:src:Project20!$'(),;=@[]^_`~{}:Class1.moo", out project, out domain, out location, out elementType);
			Console.WriteLine("Project=[" + project + "]; qualified name=[" + qname + "]");
			Console.WriteLine(getOldUinOfChild("csharp:e_class:src:ConsoleApplication1:ConsoleApplication1.Program", "csharp:e_class:src:ConsoleApplication1:Wtf.MooClass", "csharp:e_method:src:ConsoleApplication1:Wtf.MooClass.Main(System.String[])"));
			Console.WriteLine(getOldUinOfChild("csharp:e_class:src:ConsoleApplication1:ConsoleApplication1.Program", "csharp:e_class:src:ConsoleApplication1:Wtf.MooClass", "csharp:e_method:src:ConsoleApplication1:Wtf.MooClass.MooClass(System.String[])"));
			Console.WriteLine(getOldUinOfChild("csharp:e_class:src:ConsoleApplication1:Program", "csharp:e_class:src:ConsoleApplication1:RenamedProgram", "csharp:e_method:src:ConsoleApplication1:RenamedProgram.RenamedProgram(System.String[])"));
			Console.WriteLine(getOldUinOfChild("csharp:e_class:src:ConsoleApplication1:Program", "csharp:e_class:src:ConsoleApplication1:RenamedProgram", "csharp:e_method:src:ConsoleApplication1:RenamedProgram.~RenamedProgram()"));
			Console.WriteLine(getOldUinOfChild("csharp:e_class:src:ClassLibrary4:ClassLibrary4.Class1", "csharp:e_class:src:ClassLibrary4:ClassLibrary4.Class2", "csharp:e_method:src:ClassLibrary4:ClassLibrary4.Class2.Class2()"));
		}
    }
}

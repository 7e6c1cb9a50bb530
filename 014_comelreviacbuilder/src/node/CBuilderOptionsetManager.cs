/*
 * Locates optionset files and records which ones a node uses. Files belong to one of three kinds
 * by their parent directory: 1 for the CBuilder optionset directory, 2 for the user root
 * directory, and 4 for anywhere else, usually the project folder. A node stores its optionsets as
 * an ordered string array property under cbuilder/optionsets. Each entry is a persistence name:
 * '@' plus the file name for kind 1, '$' plus the file name for kind 2, or a path relative to the
 * project folder. getOptionsetUrlFromPersistenceName reverses this. The add, remove and move
 * methods rewrite that array, and getNodeOptionsetList resolves it into cached CBuilderOptionset
 * objects.
 */
namespace com.elrevia.cbuilder.node
{
using System;
using IO = System.IO;
using java.io;
using java.util;
using com.elrevia.cbuilder;
using com.elrevia.cbuilder.node.io.xml;
using com.elrevia.cbuilder.paths;
using com.elrevia.cbuilder.properties;

public class CBuilderOptionsetManager : IOptionsetManager
{
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] private static java.lang.Class class_CBuilderOptionsetManager = java.lang.Class.FromType(typeof(CBuilderOptionsetManager));
        private static readonly CBuilderOptionset[] EMPTY_OPTIONSET = new CBuilderOptionset[0];
        public const char CBUILDER_OPTIONSET_PREFIX = '@';
        public const char USER_OPTIONSET_PREFIX = '$';
        public const System.String OPTIONSET_CATEGORY = "cbuilder";
		public const System.String OPTIONSET_NAME = "optionsets";
		/// <summary>
		/// Holds the node's ordered list of persistence names, as built by
		/// getOptionsetPersistenceName.
		/// </summary>
		public static readonly NodeArrayProperty optionsetProperty = new NodeArrayProperty(OPTIONSET_CATEGORY, OPTIONSET_NAME);
		
		public const System.String OPTIONSET_EXTENSION = "optionset";
		private static readonly System.String OPTIONSET_PATTERN = "*." + OPTIONSET_EXTENSION;
		private static readonly System.String OPTIONSET_DOT_EXTENSION = "." + OPTIONSET_EXTENSION;
		
		private const System.String OPTIONSET_DIRECTORY_NAME = "optionsets";
		
		// cached values
		private static File cbuilderOptionsetLocation = null;
		
		private static File userOptionsetLocation = null;
		
		private IRootNode rootNode = null;
		
		private CBuilderOptionsetManager(IRootNode rootNode)
		{
			this.rootNode = rootNode;
		}
		
		/// <summary>
		/// Each call returns a new manager bound to the given root node; no instance is shared
		/// between calls.
		/// </summary>
		public static IOptionsetManager getInstance(IRootNode rootNode)
		{
            lock(class_CBuilderOptionsetManager)
            {
                    return new CBuilderOptionsetManager(rootNode);
            }
		}
		
		public virtual IOptionsetCollectionList getOptionsetCollectionList()
		{
			IOptionsetCollectionList.Basic list = new IOptionsetCollectionList.Basic();
			// The CBuilder and User Home collections are always listed. The project collection is
			// added only when there is a root node and its folder differs from both of those
			// directories, so one directory is never listed twice.
			list.put(getKindName(1), getOptionsetCollection(1, null));
			list.put(getKindName(2), getOptionsetCollection(2, null));
			IRootNode rn = rootNode;
			
			if (rn != null)
			{
				File projFolder = new File(((IFileNode) rn).getUrl().getParent());
				if (!projFolder.Equals(getCBuilderOptionsetLocation()) && !projFolder.Equals(getUserOptionsetLocation()))
				{
					list.put(getKindName(4), getOptionsetCollection(4, new File(((IFileNode) rn).getUrl().getParent())));
				}
			}
			
			return list;
		}
		
		/// <summary>
		/// For kinds 1 and 2 the root argument is replaced by the known directory; any other kind
		/// needs the caller to pass root. Entries are CBuilderOptionsetLight objects, so no
		/// optionset file is read here.
		/// </summary>
		public virtual OptionsetCollection getOptionsetCollection(int kind, File root)
		{
			switch (kind)
			{
				
				case 1: 
					root = getCBuilderOptionsetLocation();
					break;
				
				case 2: 
					root = getUserOptionsetLocation();
					break;
				
				default: 
					DebugTraces.assert(root != null);
					break;
				
			}
			
			System.String[] urls = System.IO.Directory.GetFiles(root.getAbsolutePath(), OPTIONSET_PATTERN);
			
			java.util.List collection = new ArrayList();
			if (urls != null)
			{
				for (int i = 0; i < urls.Length; i++)
				{
					collection.add(new CBuilderOptionsetLight(new File(urls[i]), kind));
				}
			}
			
			return new OptionsetCollection(getKindName(kind), collection, kind, root);
		}
		
		public static File getOptionsetUrl(System.String name, File location)
		{
			System.String fileName;
			// "debug" becomes "debug.optionset" and "debug.optionset" stays unchanged. The check
			// is case-sensitive, so "debug.OPTIONSET" becomes "debug.OPTIONSET.optionset".
			if (com.ms.vjsharp.lang.StringImpl.endsWith(name, OPTIONSET_DOT_EXTENSION))
			{
				fileName = name;
			}
			else
			{
				fileName = name + OPTIONSET_DOT_EXTENSION;
			}
			
			File value = new File(location, fileName);
			return value;
		}
		
		public virtual File getOptionsetUrl(System.String name, System.String location)
		{
			File locationFile = getOptionsetLocation(location);
			
			return getOptionsetUrl(name, locationFile);
		}
		
		public virtual File getOptionsetLocation(System.String location)
		{
			File locationFile = null;
			
			// "Project" maps to the root node's folder and "CBuilder" to the CBuilder directory;
			// any other value, including null, maps to the user location.
			if (com.ms.vjsharp.lang.StringImpl.equals("Project", location))
			{
				locationFile = new File(((IFileNode) rootNode).getUrl().getParent());
			}
			else if (com.ms.vjsharp.lang.StringImpl.equals("CBuilder", location))
			{
				locationFile = getCBuilderOptionsetLocation();
			}
			else
			{
				locationFile = getUserOptionsetLocation();
			}
			return locationFile;
		}
		
		private static System.String getOptionsetPersistenceName(File optionsetUrl, IRootNode rootNode)
		{
			System.String filename = optionsetUrl.getName();
			int kind = getOptionsetKind(optionsetUrl);
			switch (kind)
			{
				
				case 1: 
					// For example, debug.optionset in the CBuilder directory is stored as
					// "@debug.optionset".
					return new java.lang.StringBuffer().append(CBUILDER_OPTIONSET_PREFIX).append(filename).ToString();
				
				case 2: 
					return new java.lang.StringBuffer().append(USER_OPTIONSET_PREFIX).append(filename).ToString();
				
				default: 
					// Kind 4 files are stored as a path relative to the project file's folder,
					// computed by PathUtil.
					return PathUtil.getRelativePath(((IFileNode) rootNode).getUrl().getParent(), optionsetUrl.getAbsolutePath());
				
			}
		}
		
		public static File getOptionsetUrlFromPersistenceName(System.String name, IRootNode rootNode)
		{
			// A null or empty name yields null; getNodeOptionsetList skips such entries.
			if ((name == null) || (com.ms.vjsharp.lang.StringImpl.equals("", name)))
			{
				return null;
			}
			
			char prefix = com.ms.vjsharp.lang.StringImpl.charAt(name, 0);
			
			switch (prefix)
			{
				
				case '@': 
					// The one-character prefix is stripped, so "@debug.optionset" becomes
					// debug.optionset inside the CBuilder directory.
					return new File(getCBuilderOptionsetLocation(), (com.ms.vjsharp.lang.StringImpl.substring(name, 1)));
				
				case '$': 
					return new File(getUserOptionsetLocation(), (com.ms.vjsharp.lang.StringImpl.substring(name, 1)));
				
				default: 
					File projFolder = ((IFileNode) rootNode).getUrl();
					// Names without a known prefix are resolved against the folder that contains
					// the project file, which mirrors the relative path written for kind 4.
					return new File(projFolder.getParent(), name);
				
			}
		}
		
		/// <summary>
		/// Creates an optionset of this name at the location and saves it.
		/// </summary>
		public virtual CBuilderOptionset addOptionset(System.String name, System.String description, System.String location)
		{
			// Returns the cached object if one exists for this path. Otherwise one is created, and
			// either way the name and description are overwritten and the file is written
			// immediately.
			CBuilderOptionset optionset = CBuilderOptionset.getOptionset(getOptionsetUrl(name, location));
			optionset.setName(name);
			optionset.setDescription(description);
			optionset.save();
			return optionset;
		}
		
		public static void  addOptionsetToNode(IRootNode node, IOptionset optionset)
		{
			// Names are compared exactly as stored, so the same file is added only once. A new
			// name is appended after the existing ones, which keep their order.
			System.String optionPName = getOptionsetPersistenceName(optionset.getUrl(), node);
			System.String[] optionsets = optionsetProperty.getValues(node);
			bool duplicate = false;
			
			for (int i = 0; i < optionsets.Length; i++)
			{
				System.String url = optionsets[i];
				if (com.ms.vjsharp.lang.StringImpl.equals(url, optionPName))
				{
					duplicate = true;
					break;
				}
			}
			
			if (!duplicate)
			{
				int newLength = optionsets.Length + 1;
				System.String[] addOptionsets = new System.String[newLength];
				int j;
				for (j = 0; j < optionsets.Length; j++)
				{
					addOptionsets[j] = optionsets[j];
				}
				addOptionsets[j] = optionPName;
				optionsetProperty.setValues(node, addOptionsets);
			}
		}
		
		public static bool addOptionsetToNode(IRootNode node, File optionsetUrl)
		{
			CBuilderOptionset newOptionset = CBuilderOptionset.getOptionset(optionsetUrl);
			// Returns false only when no optionset object could be obtained for the url.
			if (newOptionset != null)
			{
				addOptionsetToNode(node, newOptionset);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public virtual bool addOptionsetToNode(System.String optionsetFilename)
		{
			IO.FileInfo fileInfo = new IO.FileInfo(optionsetFilename);
			// A name that is not an existing file is treated as a bare name in
			// CBuilder.getOptionSetDir with ".optionset" appended, so "release" becomes
			// release.optionset in that directory. A relative name is checked against the working
			// directory.
			if (!fileInfo.Exists)
			{
				File url = new File(CBuilder.getOptionSetDir(), new java.lang.StringBuffer().append(new java.lang.StringBuffer().append(optionsetFilename).append(".").ToString()).append(OPTIONSET_EXTENSION).ToString());
				return addOptionsetToNode(rootNode, url);
			}
			else
			{
				return addOptionsetToNode(rootNode, new File(optionsetFilename));
			}
		}
		
		public static bool removeOptionsetFromNode(IRootNode node, CBuilderOptionset optionset)
		{
			return removeOptionsetFromNode(node, optionset.getUrl());
		}
		
		public static bool removeOptionsetFromNode(IRootNode node, File optionsetUrl)
		{
			System.String optionPName = getOptionsetPersistenceName(optionsetUrl, node);
			System.String[] optionsets = optionsetProperty.getValues(node);
			bool found = false;
			java.util.List removeOptionsets = new ArrayList();
			// Every entry equal to the name is dropped and all others keep their order. If nothing
			// matches, the property is left untouched and false is returned.
			for (int i = 0; i < optionsets.Length; i++)
			{
				System.String urlName = optionsets[i];
				if (com.ms.vjsharp.lang.StringImpl.equals(urlName, optionPName))
				{
					found = true;
				}
				else
				{
					removeOptionsets.add(urlName);
				}
			}
			if (found == true)
			{
                System.String[] removedOptionsets = (System.String[])removeOptionsets.toArray(new System.String[removeOptionsets.size()]);
				optionsetProperty.setValues(node, removedOptionsets);
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public static CBuilderOptionset[] getNodeOptionsets(INode node, java.util.List badOptionsetUrls)
		{
			java.util.List toReturn = getNodeOptionsetList(node, badOptionsetUrls);
            return (CBuilderOptionset[])toReturn.toArray(new CBuilderOptionset[toReturn.size()]);
		}
		
		public static java.util.List getNodeOptionsetList(INode node, java.util.List badOptionsetUrls)
		{
			System.String[] optionsets = optionsetProperty.getValues(node);
			
			// Returns the shared immutable Collections.EMPTY_LIST when nothing is recorded, so
			// callers must not add to the result.
			if (optionsets.Length == 0)
			{
				return java.util.Collections.EMPTY_LIST;
			}
			
			java.util.List options = new ArrayList();
			
			for (int i = 0; i < optionsets.Length; i++)
			{
				System.String optionsetName = optionsets[i];
				
				// For a node that is not a root, persistence names are resolved against its
				// project, whose folder anchors the relative paths.
				IRootNode rn = (node is IRootNode)?((IRootNode) node):node.getProject();
				
				File url = getOptionsetUrlFromPersistenceName(optionsetName, rn);
				
				if (url != null)
				{
					try
					{
						// An optionset that fails to load is left out; its url is added to
						// badOptionsetUrls when that list is given, and the remaining entries are
						// still returned.
						options.add(getOptionset(url));
					}
					catch (System.Exception)
					{
						if (badOptionsetUrls != null)
							badOptionsetUrls.add(url);
					}
				}
			}
			return options;
		}
		
		public static CBuilderOptionset[] getOptionsetsOfNode(INode node)
		{
			return getNodeOptionsets(node, null);
		}
		
		public static bool moveOptionset(INode node, int index, bool moveUp)
		{
			System.String[] optionsets = optionsetProperty.getValues(node);
			
			// Fewer than two entries or a negative index returns false without writing anything.
			if (optionsets.Length < 2 || index < 0)
				return false;
			
			if (moveUp)
			{
				// move the optionset at index up in the list
				if (index < 1)
					return false;
				// For example, ["a","b","c"] with index 1 moved up becomes ["b","a","c"]; moving
				// down swaps with index + 1 instead.
				System.String tempUrl = optionsets[index - 1];
				optionsets[index - 1] = optionsets[index];
				optionsets[index] = tempUrl;
			}
			else
			{
				// move the optionset at index down in the list
				if (index >= optionsets.Length - 1)
					return false;
				System.String tempUrl = optionsets[index + 1];
				optionsets[index + 1] = optionsets[index];
				optionsets[index] = tempUrl;
			}
			
			// set the property in the node
			optionsetProperty.setValues(node, optionsets);
			
			return true;
		}
		
		public static CBuilderOptionset getOptionset(File url)
		{
			return CBuilderOptionset.getOptionset(url);
		}
		
		public static File getCBuilderOptionsetLocation()
		{
			// The directory is created if missing on first use, and the result is then kept for
			// later calls.
			if (cbuilderOptionsetLocation == null)
			{
				File location = CBuilder.getOptionSetDir();
				if (!location.exists())
				{
					location.mkdirs();
				}
				cbuilderOptionsetLocation = location;
			}
			return cbuilderOptionsetLocation;
		}
		
		public static File getUserOptionsetLocation()
		{
			// Computed on every call from CBuilder.getRootDir, with no caching or directory
			// creation.
			return CBuilder.getRootDir();
		}
		
		public static int getOptionsetKind(File optionsetUrl)
		{
			int value = - 1;
			File regionFile = new File(optionsetUrl.getParent());
			// The parent directory is compared with each known location; every file outside both
			// is kind 4, so -1 is never returned.
			if (regionFile.Equals(getCBuilderOptionsetLocation()))
			{
				value = 1;
			}
			else if (regionFile.Equals(getUserOptionsetLocation()))
			{
				value = 2;
			}
			else
			{
				value = 4;
			}
			return value;
		}
		
		public static System.String getKindName(int kind)
		{
			// Every kind other than 1 or 2, including 4, is named "Project";
			// getOptionsetCollectionList uses these names as keys.
			switch (kind)
			{
				
				case 1: 
					return "CBuilder";
				
				case 2: 
					return "User Home";
				
				default: 
					return "Project";
				
			}
		}
    }
}

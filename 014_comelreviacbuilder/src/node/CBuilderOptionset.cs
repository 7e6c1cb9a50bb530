/*
 * Represents one optionset file as a node whose settings are a sorted map from (category,
 * property) keys to string values. Objects are shared through a static cache keyed by lowercased
 * absolute path, and cache access is locked on the class object. setProperty keeps a modified flag
 * that is set only when a stored value really changes. save and revert go through OptionsetStorage
 * to write or reload the file at the current url. Property-change events reach registered
 * listeners through fireOptionsetPropertyChanged.
 */
namespace com.elrevia.cbuilder.node
{
	using System;
	using java.io;
	using java.util;
	using com.elrevia.cbuilder;
	using com.elrevia.cbuilder.node.io.xml;
	using System.Drawing;

	public partial class CBuilderOptionset : RootNode, IOptionset
	{
        /// <summary>
        /// Class object used as the lock for every read and write of optionsetCache, by both static
        /// and instance methods.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)] private static java.lang.Class class_CBuilderOptionset = java.lang.Class.FromType(typeof(CBuilderOptionset));
        public static readonly Icon ICON = null;
        public const System.String OPTIONSET_EXTENSION = "optionset";

		private bool modified = false;
		
		/// <summary>
		/// Keys are lowercased absolute paths, so "C:\Opts\A.optionset" and "c:\opts\a.optionset"
		/// share one entry; values are CBuilderOptionset objects.
		/// </summary>
		private static Map optionsetCache = new TreeMap();
		
		private List optionsetListeners = null;

		private File url = null;
		
		private System.String displayName = null;
		
		/// <summary>
		/// Keys are NodePropertyDescriptor objects ordered by PropertyComparator; setProperty and
		/// getProperty always build them with index -1, so lookups match stored keys.
		/// </summary>
		private TreeMap nodeProperties = new TreeMap(new com.elrevia.cbuilder.settings.XmlSetting.PropertyComparator());
		
		private System.String name = null;
		private System.String description = null;
		/// <summary>
		/// -1 means not yet computed; getOptionsetKind fills it in from the file location on first
		/// use.
		/// </summary>
		private int optionsetKind = - 1;
		private IProjectNode optionsetProject = null;
		
		private long lastKnownModified = 0;
		
		/// <summary>
		/// The lock covers both the lookup and the creation, so concurrent callers cannot
		/// interleave between a cache miss and the creation of the optionset.
		/// </summary>
		public static CBuilderOptionset getOptionset(File url)
		{
            lock(class_CBuilderOptionset)
            {
                    CBuilderOptionset optionset = (CBuilderOptionset) optionsetCache.get(url.getAbsolutePath().ToLower());
                    if (optionset == null)
                    {
                            optionset = createOptionset(url);
                    }
                    return optionset;
            }
		}
		
		/// <summary>
		/// Node property-change notifications are sent on to the optionset listeners, so both paths
		/// reach the same observers.
		/// </summary>
		public override void  firePropertyChanged(System.String category, System.String property, System.String oldValue, System.String newValue)
		{
			fireOptionsetPropertyChanged(category, property, oldValue, newValue);
		}

		public virtual bool isNew()
		{
			return false;
		}
		
		/// <summary>
		/// Any failure while saving is rethrown as java.lang.Exception, which carries only the
		/// original message.
		/// </summary>
		public override void  save()
		{
			try
			{
				OptionsetStorage storage = new OptionsetStorage(this, url);
				storage.save();
			}
			catch (System.Exception e)
			{
				throw new java.lang.Exception(e.Message);
			}
		}
		
		public virtual long getLastKnownModified()
		{
			return lastKnownModified;
		}
		
		/// <summary>
		/// The body is empty, so registration has no effect; findOptionsetClass recognizes only the
		/// fixed optionset extension.
		/// </summary>
		public static void  registerOptionsetClass(System.String extension, System.String description, java.lang.Class optionsetClass, Icon icon)
		{
			
		}
		
		public virtual Icon getDisplayIcon()
		{
			return ICON;
		}
		
		public override bool saveAs(System.String filename)
		{
			return saveAs(new File(filename));
		}
		
		public override System.String getFilename()
		{
			// Returns an empty string rather than null while no url is set.
			return getUrl() != null?getUrl().getAbsolutePath():"";
		}
		
		public override System.String getDisplayName()
		{
			// The name is cached after the first call; setUrl resets it to null so that it is
			// recomputed from the new file name.
			if (displayName == null)
			{
				File url = getUrl();
				displayName = NodeUtil.getFileNameNoExt(url);
			}
			return displayName;
		}
		
		public override System.String getLongDisplayName()
		{
			return getUrl().getAbsolutePath();
		}
		
		public override java.util.SortedMap getProperties()
		{
			return nodeProperties;
		}
		
		public override void  setProperty(System.String category, System.String property, System.String value, System.String defaultValue)
		{
			// Stores only values that differ from the default: for value "x" with default "x", or
			// for value null, null is passed on and the entry is removed; for value "y" with
			// default "x", "y" is stored.
			setProperty(category, property, System.Object.ReferenceEquals(value, null) == false && !com.ms.vjsharp.lang.StringImpl.equals(value, defaultValue) ? value : null);
		}
		
		public override void  setProperty(System.String category, System.String property, System.String value)
		{
			NodePropertyDescriptor key = new NodePropertyDescriptor(- 1, category, property);
			// remove if null
			if (System.Object.ReferenceEquals(value, null))
			{
				// modified is set only when an entry was actually removed, so removing an absent
				// property leaves the flag unchanged.
				System.Object oldValue = nodeProperties.remove(key);
				if (!System.Object.ReferenceEquals(oldValue, null))
				{
					modified = true;
				}
			}
			else
			{
				System.Object oldValue = nodeProperties.get(key);
				// Writing the same value twice marks the optionset modified only the first time.
				if (!com.ms.vjsharp.lang.StringImpl.equals(value, oldValue))
				{
					nodeProperties.put(key, value);
					modified = true;
				}
			}
		}
		
		public override System.String getProperty(System.String category, System.String property, System.String defaultValue)
		{
			NodePropertyDescriptor key = new NodePropertyDescriptor(- 1, category, property);
			System.String value = (System.String) nodeProperties.get(key);
			return value != null?value:defaultValue;
		}
		
		public override bool isPersistent()
		{
			return true;
		}
		
		public override bool hasDisplayChildren()
		{
			return false;
		}
		
		public override INode[] getChildren()
		{
			return EMPTY_ARRAY;
		}
		
		public override bool hasChildren()
		{
			return false;
		}
		
		public override INode[] getDisplayChildren()
		{
			return getChildren();
		}
		
		public override IProjectNode getProject()
		{
			return optionsetProject;
		}
		
		public virtual void  setProject(IProjectNode optionsetProject)
		{
			this.optionsetProject = optionsetProject;
		}
		
		public virtual bool isModified()
		{
			return modified;
		}
		
		/// <summary>
		/// Reloads the settings from the file at url through OptionsetStorage and then clears
		/// modified, discarding any unsaved changes.
		/// </summary>
		public virtual void  revert()
		{
			OptionsetStorage storage = new OptionsetStorage(this, url);
			storage.initializeOptionset();
			modified = false;
		}
		
		public static bool isOptionsetUrl(File url)
		{
			// The extension from NodeUtil is compared by findOptionsetClass against ".optionset"
			// with the dot, unlike isOptionsetExtension, which compares against "optionset"
			// without one.
			return findOptionsetClass(NodeUtil.getFileExtension(url)) != null;
		}
		
		public static bool isOptionsetExtension(System.String extension)
		{
			DebugTraces.assert(extension != null);
			return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(extension, OPTIONSET_EXTENSION);
		}
		
		public override void  setUrl(File url)
		{
            lock(class_CBuilderOptionset)
            {
                    // The old path's cache entry is removed before the new one is added, so the
                    // object stays reachable only under its new path. Unlike registerOptionset, an
                    // existing entry for the new path is overwritten.
                    if (getUrl() != null)
                    {
                            optionsetCache.remove(getUrl().getAbsolutePath().ToLower());
                    }
                    optionsetCache.put(url.getAbsolutePath().ToLower(), this);
                    // The cached display name is cleared and the optionset is marked modified,
                    // because the file at the new location does not yet hold these settings.
                    this.url = url; displayName = null; modified = true;
            }
		}
		
		private static void  registerOptionset(File url, CBuilderOptionset optionset)
		{
            lock(class_CBuilderOptionset)
            {
                    // Registering a second object under the same lowercased path throws instead of
                    // replacing the first one.
                    if (optionsetCache.get(url.getAbsolutePath().ToLower()) != null)
                    {
                            throw new java.lang.Exception("Duplicate optionset url:" + url.getAbsolutePath());
                    }
                    optionsetCache.put(url.getAbsolutePath().ToLower(), optionset);
            }
		}
		
		public virtual void  fireOptionsetPropertyChanged(System.String category, System.String property, System.String oldValue, System.String newValue)
		{
			lock(this)
			{
				if (optionsetListeners != null)
				{
					// Iterates over a copy of the listener list, so a listener that adds or
					// removes listeners during the callback does not disturb the loop.
					for (java.util.Iterator it = new ArrayList(optionsetListeners).iterator(); it.hasNext(); )
					{
						((CBuilderOptionsetListener) it.next()).optionsetPropertyChanged(this, category, property, oldValue, newValue);
					}
				}
			}
		}
		
		private static java.lang.Class findOptionsetClass(File url)
		{
			return findOptionsetClass(NodeUtil.getFileExtension(url));
		}
		
		private static java.lang.Class findOptionsetClass(System.String extension)
		{
			// The comparison ignores case, so ".OPTIONSET" and ".optionset" both match; any other
			// extension yields null.
			return com.ms.vjsharp.lang.StringImpl.equalsIgnoreCase(extension, "." + OPTIONSET_EXTENSION) != false?java.lang.Class.FromType(typeof(CBuilderOptionset)):null;
		}
		
		public virtual INode[] getBuildChildren()
		{
			return Node.EMPTY_ARRAY;
		}
		
		public override File getUrl()
		{
			return url;
		}
		
		public virtual System.String getName()
		{
			return name;
		}
		
		public virtual void  setName(System.String name)
		{
			this.name = name;
		}
		
		public virtual System.String getDescription()
		{
			return description;
		}
		
		public virtual void  setDescription(System.String description)
		{
			this.description = description;
		}
		
		public virtual void  setOptionsetKind(int optionsetKind)
		{
			this.optionsetKind = optionsetKind;
		}
		
		public virtual int getOptionsetKind()
		{
			// The kind is computed lazily from the parent directory, giving 1, 2 or 4, and is then
			// kept even if setUrl later moves the file.
			if (this.optionsetKind == - 1)
			{
				this.optionsetKind = CBuilderOptionsetManager.getOptionsetKind(getUrl());
			}
			return optionsetKind;
		}
		
		/// <summary>
		/// The object is already fully loaded, so it returns itself; CBuilderOptionsetLight.load
		/// resolves to objects of this class.
		/// </summary>
		public virtual IOptionset load()
		{
			return this;
		}
		
		private static void  msg(System.String str)
		{
			java.lang.System.@out.println(str);
		}
		
		/// <summary>
		/// Gets or creates "testoptionset.optionset", resolved against the working directory, sets
		/// a description and one property, saves it, and returns its path.
		/// </summary>
		private static File createOptionset()
		{
			CBuilderOptionset optionset = CBuilderOptionsetManager.getOptionset(new File("testoptionset.optionset"));
			
			optionset.setDescription("A cool optionset");
			optionset.setProperty("cat", "prop", "value");
			
			optionset.save();
			
			return optionset.getUrl();
		}
		
		/// <summary>
		/// Prints the "cat"/"prop" property and the description of the optionset at url to standard
		/// output.
		/// </summary>
		private static void  showOptionset(File url)
		{
			CBuilderOptionset optionset = CBuilderOptionsetManager.getOptionset(url);
			msg(optionset.getProperty("cat", "prop"));
			msg(optionset.getDescription());
		}
	}
}

using System;
using System.Collections.Generic;
using System.Text;

namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary> 
	/// An implementation of <code>Settings</code>.
	/// 
	/// </summary>
	/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings">
	/// 
	/// </seealso>
	public class BasicSettings : SettingsBase
	{
		private string key;
		private string displayName;
		private string description;
		private BuildTool buildTool;
		private List<string> excludes;
		private List<string> platformKeys;
		private static readonly string[] EMPTY_STRING=new string[0];
		private static readonly Option[] EMPTY_OPTION=new Option[0];
		private static readonly Param[] EMPTY_PARAM=new Param[0];
		
		/// <summary>
		/// Returns an <code>ISettingsFactory</code> that can create
		/// <code>BasicSettings</code> objects.  Each call should return a new
		/// factory as <code>ISettingsFactory</code>s are specific to the
		/// creator.
		/// 
		/// </summary>
		/// <returns>returns a new <code>ISettingsFactory</code> that creates
		/// objects of type <code>com.elrevia.cbuilder.build.toolset.basic.BasicSettings</code>.
		/// 
		/// </returns>
		public static ISettingsFactory getSettingsFactory()
		{
			return new BasicSettingsFactory();
		}
		
		
// ***************************************************************
// * Constructors
// ***************************************************************
		
		/// <param name="buildTool">the <code>BuildTool</code> that sets the settings
		/// </param>
		/// <param name="key">the key that will be assigned to these settings
		/// 
		/// </param>
		private BasicSettings(BuildTool buildTool, string key)
		{
			this.buildTool = buildTool;
			this.key = key;
		}

		/// <param name="buildTool">the <code>BuildTool</code> that sets the settings
		/// </param>
		/// <param name="key">      the key that will be assigned to these settings
		/// </param>
		/// <param name="displayName">the name that will be presented to the user
		/// </param>
		/// <param name="description">a description of these settings
		/// 
		/// </param>
		private BasicSettings(BuildTool buildTool, string key, string displayName, string description):this(buildTool, key)
		{
			this.displayName = displayName;
			this.description = description;
		}
		
// ***************************************************************
// * Public methods
// ***************************************************************
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getKey()">   
		/// 
		/// </seealso>
		public override string getKey()
		{
			return key;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.setKey(String)">   
		/// 
		/// </seealso>
        public override void setKey(string key)
        {
            this.key = key;
        }
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getDisplayName()">   
		/// 
		/// </seealso>
		public override string getDisplayName()
		{
			return displayName;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.setDisplayName(String)">   
		/// 
		/// </seealso>
        public override void setDisplayName(string displayName)
        {
            this.displayName = displayName;
        }
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getDescription()">   
		/// 
		/// </seealso>
		public override string getDescription()
		{
			return description;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.setDescription(String)">   
		/// 
		/// </seealso>
		public override void  setDescription(string description)
		{
			this.description = description;
		}

		/// <summary>
		/// Merges into the cached option only when the cached option has an OptionArg, the new
		/// option has one, the cached arg's info allows merging and the new arg asks for a merge.
		/// In every other case the passed option replaces the cached one. The result is always
		/// true.
		/// </summary>
		public override bool setOption(Option option)
		{
			BasicSettings settings = this;
			bool isInCache = isOptionInCache(option);
			if (!isInCache)
			{
				cacheOption(option);
			}
			else
			{
				// get the value from the cache
				Option cachedOption = getCachedOption(option);
				OptionArg curOptionArg = cachedOption.getOptionArg();
				if (curOptionArg == null)
				{
					// no point in merging
					cacheOption(option);
				}
				else
				{
					OptionArg newOptionArg = option.getOptionArg();
					bool mergeAllowed = curOptionArg.getOptionArgInfo().getMergeAllowed();
					if (newOptionArg != null && mergeAllowed && newOptionArg.getMerge())
					{
						// Arguments go new first, current second. The merged value is written into
						// the cached option's arg, and the passed option itself is not stored.
						settings.mergeValues(newOptionArg, curOptionArg, curOptionArg.getOptionArgInfo().getSeparator());
						// When merging, only the enabled state is carried over from the passed
						// option.
						cachedOption.setEnabled(option.isEnabled());
					}
					else
					{
						// if there is no data in the new OptionArg then assume
						// we want to override the cached value
						cacheOption(option);
					}
				}
			}
            
			return true;
		}
		
		/// <summary>
		/// Splits both values on the separator, merges the tokens without duplicates and joins them
		/// back with the separator. StringTokenizer treats each character of sep as a delimiter and
		/// yields no empty tokens. With sep ";", "a;b" and "b;c" give a, b and c once each, in set
		/// order rather than input order.
		/// </summary>
		private string mergeValues(string curValue, string newValue, string sep)
		{
			List<string> curList = new List<string>();
			BasicSettings settings = this;
			java.util.StringTokenizer tok = new java.util.StringTokenizer(curValue, sep);
			while (tok.hasMoreTokens())
			{
				curList.Add(tok.nextToken());
			}
			List<string> newList = new List<string>();
			tok = new java.util.StringTokenizer(newValue, sep);
			while (tok.hasMoreTokens())
			{
				newList.Add(tok.nextToken());
			}
			string[] strList = settings.mergeStringList(curList.ToArray(), newList.ToArray());
			StringBuilder buf = new StringBuilder();
			for (int i = 0; i < strList.Length; i++)
			{
				if (i > 0)
					buf.Append(sep);
				buf.Append(strList[i]);
			}
			return buf.ToString();
		}
		
		/// <summary>
		/// The HashSet drops duplicates both within and across the lists, and the result order is
		/// not tied to the input order.
		/// </summary>
		private string[] mergeStringList(string[] curList, string[] newList)
		{
			HashSet<string> strSet = new HashSet<string>();
			int len = curList.Length;
			for (int i = 0; i < len; i++)
			{
				strSet.Add(curList[i]);
			}
			len = newList.Length;
			for (int i = 0; i < len; i++)
			{
				strSet.Add(newList[i]);
			}
			string[] merged = new string[strSet.Count];
			strSet.CopyTo(merged);
			return merged;
		}
		
		/// <summary>
		/// Appends, in order, only the strings the collection does not already hold. Existing
		/// entries keep their places.
		/// </summary>
		private void  mergeStringList(StringColl stringColl, string[] newList)
		{
			int len = newList.Length;
			for (int i = 0; i < len; i++)
			{
				string currString = newList[i];
				if (!stringColl.containsValue(currString))
				{
					// add value if not in list
					stringColl.addString(currString);
				}
			}
		}
		
		private void  mergeFileList(FileColl fileColl, java.io.File[] newFiles)
		{
			// go through the files backwards since each one is inserted
			// at the front, which keeps them in the caller's order
			for (int i = newFiles.Length - 1; i >= 0;i--)
			{
				java.io.File currFile = newFiles[i];
				if (!fileColl.containsFile(currFile))
				{
					// New files [x, y] merged into [a] give [x, y, a]. Files already present are
					// skipped and keep their position.
					fileColl.insertFile(currFile, 0);
				}
			}
		}
		
		/// <summary>
		/// Writes the merged result into curOptionArg. Collections merge element by element, a
		/// value with no separator is concatenated, and a value with a separator is merged token by
		/// token.
		/// </summary>
		private void  mergeValues(MergeableValue newOptionArg, MergeableValue curOptionArg, string sep)
		{
            BasicSettings settings = this;

			// should have alredy determined that we need to merge
			DebugTraces.assert(newOptionArg.getMerge());
			
			string curVal = curOptionArg.getValue();
			string newVal = newOptionArg.getValue();
			
			bool curEmpty = curVal != null && curVal != "";
			bool newEmpty = newVal != null && newVal != "";

            if (newEmpty)
            {
				if (!curEmpty)
				{
					curOptionArg.setValue(newVal);
					return ;
				}
                
                
                // StringColl is tested before FileColl. Any other pair, including mixed types,
                // falls through to merging the string values.
                if (newOptionArg is StringColl && curOptionArg is StringColl)
                {
                    StringColl curColl = ((StringColl) curOptionArg);
                    StringColl newColl = ((StringColl) newOptionArg);
                    string[] newList = newColl.getStringList();
                    settings.mergeStringList(curColl, newList);
                    return ;
                }

                if (newOptionArg is FileColl && curOptionArg is FileColl)
                {
                    FileColl curColl = ((FileColl) curOptionArg);
                    FileColl newColl = ((FileColl) newOptionArg);
                    java.io.File[] newFiles = newColl.getFileList();
                    settings.mergeFileList(curColl, newFiles);
                    return ;
                }

                // Without a separator the values are joined with nothing between them and
                // duplicates are kept, so "ab" and "cd" become "abcd".
                if (sep == null || sep == "")
                {
                    // just append the strings
                    StringBuilder buf = new StringBuilder();
                    buf.Append(curVal);
                    buf.Append(newVal);
                    curOptionArg.setValue(buf.ToString());
                    return ;
                }

                // it's a String and it has a sep, so we have to go through the process
                // of merging the values
                curOptionArg.setValue(settings.mergeValues(curVal, newVal, sep));
            }
			return ;
		}		
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.removeOption(String)">   
		/// 
		/// </seealso>
		public override void  removeOption(Option option)
		{
			removeOptionFromCache(option);
		}

		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.containsOption(String)">   
		/// 
		/// </seealso>
		public override bool containsOption(Option option)
		{
			return isOptionInCache(option);
		}

		/// <summary>
		/// A null param is ignored, and the result is always true. Merging needs the cached param's
		/// info to allow it and the new param to ask for it; otherwise the passed param replaces
		/// the cached one.
		/// </summary>
		public override bool setParam(Param param)
		{
			BasicSettings settings = this;
			if (param != null)
			{
				bool containsParam = this.containsParam(param);
				if (!containsParam)
				{
					// if it doesn't exist, don't attempt to merge, just cache it
					cacheParam(param);
				}
				else
				{
					// get the value from the cache
					Param cachedParam = getCachedParam(param);
					ParamInfo paramInfo = cachedParam.getParamInfo();
					if (paramInfo.getMergeAllowed() && param.getMerge())
					{
						// The merged value is written into the cached param; the passed param is
						// not stored.
						settings.mergeValues(param, cachedParam, cachedParam.getParamInfo().getSeparator());
					}
					else
					{
						// if we're not merging, then override the cached value
						// by recaching the passed in value
						cacheParam(param);
					}
				}
			}
            
			return true;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.removeParam(String)">   
		/// 
		/// </seealso>
		public override void  removeParam(Param param)
		{
			removeParamFromCache(param);
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.containsParam(String)">   
		/// 
		/// </seealso>
		public override bool containsParam(Param param)
		{
			return isParamInCache(param);
		}

		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getBuildTool()">   
		/// 
		/// </seealso>
		public override BuildTool getBuildTool()
		{
			return buildTool;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.setBuildTool()">   
		/// 
		/// </seealso>
		public virtual void  setBuildTool(BuildTool buildTool)
		{
			this.buildTool = buildTool;
		}

		/// <summary>
		/// Equality is by key alone against any Settings, so settings from different build tools
		/// with the same key compare equal. A null key on the other object throws.
		/// </summary>
		public override bool Equals(object o)
		{
			return o is Settings && ((Settings) o).getKey().Equals(getKey());
		}

		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getExcludedSettings()">   
		/// 
		/// </seealso>
        public override string[] getExcludedSettings()
        {
            // Returns a shared empty array rather than null when nothing is excluded.
            if (excludes == null || excludes.Count <= 0)
                return EMPTY_STRING;
            return excludes.ToArray();
        }

        /// <summary>
        /// Null and empty keys are ignored. The same key can be added more than once, and each
        /// removal takes out one occurrence.
        /// </summary>
        public virtual void addExcludedSetting(string key)
        {
            if (key != null && key != "")
            {
                if (excludes == null)
                    excludes = new List<string>();
                excludes.Add(key);
            }
        }

        public virtual void removeExcludedSetting(string key)
        {
            if (key != null && key != "" && excludes != null && excludes.Count > 0)
                excludes.Remove(key);
        }

		
		/// <summary>
		/// Appends to any keys already set instead of replacing them. A null array throws.
		/// </summary>
		public virtual void  setPlatformKeys(string[] keys)
		{
			if (platformKeys == null)
			{
				platformKeys = new List<string>();
			}
			for (int i = 0; i < keys.Length; i++)
			{
				platformKeys.Add(keys[i]);
			}
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getPlatformKeys()">   
		/// 
		/// </seealso>
        public override string[] getPlatformKeys()
        {
            // Null means platform keys were never set; an empty array means an empty set was
            // given.
            if (platformKeys == null)
                return null;

            return platformKeys.ToArray();
        }

        /// <summary>
        /// Builds a fresh instance with the same tool, key, name and description, then adds a clone
        /// of each option and param through setOption and setParam. The new instance starts empty,
        /// so nothing merges. Excluded settings and platform keys are not carried over.
        /// </summary>
        public override object MemberwiseClone()
		{
            BasicSettings basicSettings = new BasicSettings(buildTool, this.key, this.displayName, this.description);
			// set the Options
			Option[] options = getOptions();
            for (int i = 0; i < options.Length; i++) {
                basicSettings.setOption((Option) options[i].Clone());
            }
            // set the Params
            Param[] parms = getParams();
            for (int i = 0; i < parms.Length; i++) {
                basicSettings.setParam((Param) parms[i].Clone());
            }
			return basicSettings;
		}


		public class BasicSettingsFactory:ISettingsFactory
		{
			
			public virtual Settings newSettings(BuildTool buildTool, string key)
			{
				return new BasicSettings(buildTool, key);
			}
			
			public virtual Settings newSettings(BuildTool buildTool, string key, string displayName, string description)
			{
				return new BasicSettings(buildTool, key, displayName, description);
			}

			public new virtual object MemberwiseClone()
			{
				com.ms.vjsharp.lang.ObjectImpl.clone(this);
				return base.MemberwiseClone();
			}
		}
	}
}

/*
 * Keeps a settings object's Options and Params in two dictionaries keyed by their info keys, plus
 * a third index from info IDs to whichever Option or Param carries them. Subclasses add and remove
 * entries through the protected cache methods, which also keep the info-ID index current and stamp
 * each cached object's flags with this instance's hash code as an owner mark. Lookups by key read
 * the dictionaries directly, while getInfoSetting falls back to scanning Params and then Options
 * when the index misses, and adds what it finds to the index. The locked flag is read only by
 * DebugTraces.assert calls in the cache and uncache methods.
 */
using System;
using System.Collections.Generic;

namespace com.elrevia.cbuilder.build.toolset.basic
{
	/// <summary> A base implementation of Settings.  All toolsets deriving from
	/// BasicToolset should use an implementation of this class derived
	/// from this class.  There are two reasons for this.  One, a wrapping
	/// toolset can pass an instance of his class (or a more derived class)
	/// to the wrapped toolset as it's base toolset.  Secondly, the
	/// <code>CloneSettings</code> object can be passed the
	/// SettingBase as a UserCloneable and the SettingsBase instance will
	/// clone itself for the CloneSettings instance.
	/// 
	/// </summary>
	/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings">
	/// 
	/// </seealso>
	/// <seealso cref="com.elrevia.cbuilder.build.toolset.CloneSettings">
	/// 
	/// </seealso>
	/// <seealso cref="com.elrevia.cbuilder.build.toolset.UserCloneable">
	/// 
	/// </seealso>
	public abstract class SettingsBase : Settings
	{
		
        /// <summary>
        /// Entries are keyed by getOptionInfo().getKey() or getParamInfo().getKey(), so caching a
        /// second object with the same key replaces the first.
        /// </summary>
        private Dictionary<string, Option> optionsHash;
        private Dictionary<string, Param> paramsHash;
        /// <summary>
        /// Each info ID maps to the Option or Param most recently indexed under it; when two
        /// entries share an ID, only the later one is found here.
        /// </summary>
        private Dictionary<string, object> infoIdsHash;

		private bool locked;
        public abstract object MemberwiseClone();
        public abstract bool containsOption(Option option);
        public abstract bool containsParam(Param param);
        public abstract BuildTool getBuildTool();
        public abstract string getDescription();
        public abstract string getDisplayName();
        public abstract string[] getExcludedSettings();
        public abstract string getKey();
        public abstract string[] getPlatformKeys();
        public abstract void removeOption(Option option);
        public abstract void removeParam(Param param);
        public abstract void setDescription(string description);
        public abstract void setDisplayName(string displayName);
        public abstract void setKey(string key);
        public abstract bool setOption(Option option);
        public abstract bool setParam(Param param);

		
		public SettingsBase()
		{
            optionsHash = new Dictionary<string, Option>();
            paramsHash = new Dictionary<string, Param>();
            infoIdsHash = new Dictionary<string, object>();
			locked = false;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getOptions()">   
		/// 
		/// </seealso>
		public virtual Option[] getOptions()
		{
			// Element order follows Dictionary enumeration, which is not guaranteed to match the
			// order in which options were cached.
			Option[] options = new Option[optionsHash.Count];
			optionsHash.Values.CopyTo(options, 0);
			return options;
		}

       
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getOption(String)">   
		/// 
		/// </seealso>
		public virtual Option getOption(string optionKey)
        {
            Option option;
            // TryGetValue leaves option null when the key is absent, so a missing key returns null
            // instead of throwing.
            optionsHash.TryGetValue(optionKey, out option);
            return option;
		}
		
		/// <seealso cref="#isOptionInCache(String)">   
		/// 
		/// </seealso>
        protected internal virtual bool isOptionInCache(string key)
        {
            return optionsHash.ContainsKey(key);
		}
		
		/// <seealso cref="#isOptionInCache(com.elrevia.cbuilder.build.toolset.Option)">   
		/// 
		/// </seealso>
        protected internal virtual bool isOptionInCache(Option option)
        {
            return isOptionInCache(option.getOptionInfo().getKey());
		}
		
		private void  cacheOption(string key, Option option)
		{
			DebugTraces.assert(!locked);
			// The flags value doubles as an owner stamp: zero means unowned and is replaced by
			// this instance's hash code, while a nonzero value is asserted to already be this
			// instance's code.
			if (option.getFlags() != 0)
			{
				int hashCode = option.getFlags();
				DebugTraces.assert(hashCode == GetHashCode());
			}
			else
				option.setFlags(GetHashCode());
			// The indexer overwrites any option already stored under this key, and the replaced
			// option's info IDs are not uncached, so they stay indexed unless the new option lists
			// the same IDs.
			optionsHash[key] = option;
			cacheIds(option);
		}
		
		/// <seealso cref="#cacheOption()">   
		/// 
		/// </seealso>
		protected internal virtual void  cacheOption(Option option)
		{
			cacheOption(option.getOptionInfo().getKey(), option);
		}
		
		/// <seealso cref="#getCachedOption(String)">   
		/// 
		/// </seealso>
		protected internal virtual Option getCachedOption(string key)
        {
            Option option;
            optionsHash.TryGetValue(key, out option);
            return option;
		}
		
		/// <seealso cref="#getCachedOption(com.elrevia.cbuilder.build.toolset.Option)">   
		/// 
		/// </seealso>
        protected internal virtual Option getCachedOption(Option option)
        {
            return getCachedOption(option.getOptionInfo().getKey());
		}		

		/// <seealso cref="#removeOptionFromCache(String)">   
		/// 
		/// </seealso>
		protected internal virtual void  removeOptionFromCache(Option option)
		{
			DebugTraces.assert(!locked);
			string key = option.getOptionInfo().getKey();
            // Removing an option whose key is not cached does nothing, so its flags and the
            // info-ID index are left untouched.
            if (optionsHash.ContainsKey(key))
			{
                optionsHash.Remove(key);
				uncacheIds(option);
				// The stamp is cleared only when this instance set it, returning the option to the
				// unowned state that cacheOption stamps afresh.
				int hashCode = option.getFlags();
				if (hashCode == GetHashCode())
					option.setFlags(0);
			}
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getParams()">   
		/// 
		/// </seealso>
		public virtual Param[] getParams()
		{
			Param[] parms = new Param[paramsHash.Count];
			paramsHash.Values.CopyTo(parms, 0);
			return parms;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getParam(String)">   
		/// 
		/// </seealso>
		public virtual Param getParam(string paramKey)
        {
            Param param;
            paramsHash.TryGetValue(paramKey, out param);
            return param;
		}
		
		/// <seealso cref="#isParamInCache(String)">   
		/// 
		/// </seealso>
        protected internal virtual bool isParamInCache(string key)
        {
            return paramsHash.ContainsKey(key);
		}
		
		/// <seealso cref="#isParamInCache(com.elrevia.cbuilder.build.toolset.Param)">   
		/// 
		/// </seealso>
        protected internal virtual bool isParamInCache(Param param)
        {
            return isParamInCache(param.getParamInfo().getKey());
		}
		
		private void  cacheParam(string key, Param param)
		{
			DebugTraces.assert(!locked);
			// Params follow the same owner-stamp rule as options: zero flags get this instance's
			// hash code, and nonzero flags are asserted to match it.
			if (param.getFlags() != 0)
			{
				int hashCode = param.getFlags();
				DebugTraces.assert(hashCode == GetHashCode());
			}
			else
				param.setFlags(GetHashCode());
			paramsHash[key] = param;
			cacheIds(param);
		}
		
		/// <seealso cref="#cacheParam()">   
		/// 
		/// </seealso>
		protected internal virtual void  cacheParam(Param param)
		{
			cacheParam(param.getParamInfo().getKey(), param);
		}
		
		/// <seealso cref="#getCachedParam(String)">   
		/// 
		/// </seealso>
		protected internal virtual Param getCachedParam(string key)
        {
            Param param;
            paramsHash.TryGetValue(key, out param);
            return param;
        }
		
		/// <seealso cref="#getCachedParam(com.elrevia.cbuilder.build.toolset.Param)">   
		/// 
		/// </seealso>
        protected internal virtual Param getCachedParam(Param param)
        {
            return getCachedParam(param.getParamInfo().getKey());
		}
		
		/// <seealso cref="#removeParamFromCache(String)">   
		/// 
		/// </seealso>
		protected internal virtual void  removeParamFromCache(Param param)
		{
			DebugTraces.assert(!locked);
            string key = param.getParamInfo().getKey();

            if (paramsHash.ContainsKey(key))
            {
                paramsHash.Remove(key);
				uncacheIds(param);
				int hashCode = param.getFlags();
				if (hashCode == GetHashCode())
					param.setFlags(0);
			}
		}
		
		private void  cacheIds(Param param)
		{
			DebugTraces.assert(!locked);
			string[] infoIDs = param.getParamInfo().getInfoIDs();
			if (infoIDs != null)
			{
                for (int i = 0; i < infoIDs.Length; i++)
				{
					// A later param listing the same ID replaces whatever entry the index held for
					// it.
					infoIdsHash[infoIDs[i]] = param;
				}
			}
		}
		
		private void  cacheIds(Option option)
		{
			DebugTraces.assert(!locked);
			string[] infoIDs = option.getOptionInfo().getInfoIDs();
			if (infoIDs != null)
			{
                for (int i = 0; i < infoIDs.Length; i++)
				{
					infoIdsHash[infoIDs[i]] = option;
				}
			}
		}
		
		private void  uncacheIds(Param param)
		{
			DebugTraces.assert(!locked);
            string[] infoIDs = param.getParamInfo().getInfoIDs();
			if (infoIDs != null)
			{
                for (int i = 0; i < infoIDs.Length; i++)
				{
					string id = infoIDs[i];
					object cached;
					infoIdsHash.TryGetValue(id, out cached);
                    // An ID is dropped only while it still points at this param, so an ID since
                    // taken over by another entry stays indexed.
                    if (param.Equals(cached))
					{
                        infoIdsHash.Remove(id);
					}
				}
			}
		}
		
		private void  uncacheIds(Option option)
		{
			DebugTraces.assert(!locked);
            string[] infoIDs = option.getOptionInfo().getInfoIDs();
			if (infoIDs != null)
			{
                for (int i = 0; i < infoIDs.Length; i++)
				{
					string id = infoIDs[i];
					object cached;
					infoIdsHash.TryGetValue(id, out cached);
                    // The same ownership check as for params keeps IDs that now belong to another
                    // option.
                    if (option.Equals(cached))
					{
                        infoIdsHash.Remove(id);
					}
				}
			}
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.getInfoSetting(String)">   
		/// 
		/// </seealso>
        public virtual object getInfoSetting(string infoID)
        {
            object setting;
            infoIdsHash.TryGetValue(infoID, out setting);
			// On an index miss, Params are scanned before Options and the first match wins; the
			// match then has all of its IDs indexed, and a null is returned when nothing matches.
			if (setting == null)
			{
				// first try the params
				foreach (Param param in getParams())
				{
					string[] infoIDs = param.getParamInfo().getInfoIDs();
                    for (int j = 0; j < infoIDs.Length; j++)
					{
						if (infoID.Equals(infoIDs[j]))
						{
							// add this to the cache
							cacheIds(param);
							return param;
						}
					}
				}
				// let's see if it's in the Options?
				foreach (Option option in getOptions())
				{
					string[] infoIDs = option.getOptionInfo().getInfoIDs();
                    for (int j = 0; j < infoIDs.Length; j++)
					{
						if (infoID.Equals(infoIDs[j]))
						{
							// add this to the cache
							cacheIds(option);
							return option;
						}
					}
				}
			}
			return setting;
		}
		
		/// <seealso cref="com.elrevia.cbuilder.build.toolset.Settings.isEmpty()">   
		/// 
		/// </seealso>
		public virtual bool isEmpty()
		{
			// The settings count as non-empty as soon as one option is enabled or one param has a
			// non-null, non-empty value; for example, two disabled options and a param valued ""
			// still give true.
			if (optionsHash.Count != 0)
			{
				foreach (Option opt in getOptions())
				{
					if (opt.isEnabled())
						return false;
				}
			}
			if (paramsHash.Count != 0)
			{
				foreach (Param param in getParams())
				{
					string value = param.getValue();
                    if (value != null && value != "")
						return false;
				}
			}
			return true;
		}

        /// <summary>
        /// The stored value is only read by the assertions in the cache methods, so this call
        /// changes no behavior beyond those checks.
        /// </summary>
        public virtual void  setLock(bool Lock)
		{
			this.locked = Lock;
		}
	}
}

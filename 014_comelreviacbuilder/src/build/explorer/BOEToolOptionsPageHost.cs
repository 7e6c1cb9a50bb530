using System;
using System.Collections;
using System.Windows.Forms;
using java.util;
using com.elrevia.cbuilder.build.config;
using com.elrevia.cbuilder.build.platform;
using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.node;
using com.elrevia.cbuilder.build.toolset.ui;
using com.elrevia.cbuilder.build.explorer;
namespace com.elrevia.cbuilder.build.explorer
{
	/// <summary> ToolOptionsPageHost provides a connection between ToolOptionPage instances
	/// and classes that implements a ToolOptionsHost interface.
	///
	/// </summary>
	public class BOEToolOptionsPageHost : ToolSettingsStorageKeys, ToolOptionsPageHost, ToolOptionChangeListener
	{
		private IBuildConfiguration buildConfiguration;
		
		private TargetPlatform targetPlatform;
		
		private BuildToolset buildToolset;
		
		private BuildTool buildtool;
		
		private INode node;
		
		private System.Collections.ArrayList toolOptionChangeListeners = new System.Collections.ArrayList();
		
		private Settings nodeSettings;
		
		private SettingsManager settingsManager;
		
		private Map groupList = new HashMap();
		
		private Map delegateHash = new HashMap();
		
		private Map optionUIHash = new HashMap();
		
		private Map groupsMap = new HashMap();
		
		public BOEToolOptionsPageHost(BOESettingsManager settingsManager, INode node, IBuildConfiguration buildConfiguration, TargetPlatform targetPlatform, BuildToolset buildToolset, BuildTool buildtool)
		{
			this.settingsManager = settingsManager;
			this.node = node;
			this.buildConfiguration = buildConfiguration;
			this.targetPlatform = targetPlatform;
			this.buildToolset = buildToolset;
			this.buildtool = buildtool;
		}
		
		/// <summary>
		/// Drops the cached settings first, so every listener that refreshes below reads freshly
		/// computed effective settings rather than the stale copy.
		/// </summary>
		public virtual void  updateMap()
		{
			settingsChanged();
			Iterator it = optionUIHash.keySet().iterator();
			while (it.hasNext())
			{
				System.String key = (System.String) it.next();
				updateUIElements(key);
			}
		}
		
		/// <summary>
		/// A listener is added at most once, so a repeated registration never leads to duplicate
		/// notifications for one change.
		/// </summary>
		virtual public void  addToolOptionChangeListener(ToolOptionChangeListener toolOptionChangeListener)
		{
			// avoid doubles...
			if (toolOptionChangeListeners.IndexOf(toolOptionChangeListener) < 0)
			{
				toolOptionChangeListeners.Add(toolOptionChangeListener);
			}
		}
		
		virtual public void  removeToolOptionChangeListener(ToolOptionChangeListener toolOptionChangeListener)
		{
			if (toolOptionChangeListeners.IndexOf(toolOptionChangeListener) >= 0)
			{
				toolOptionChangeListeners.Remove(toolOptionChangeListener);
			}
		}
		
		public virtual INode getNode()
		{
			return this.node;
		}
		
		public virtual IBuildConfiguration getBuildConfiguration()
		{
			return buildConfiguration;
		}
		
		public virtual TargetPlatform getTargetPlatform()
		{
			return targetPlatform;
		}
		
		public virtual BuildToolset getBuildToolset()
		{
			return buildToolset;
		}
		
		public virtual BuildTool getBuildTool()
		{
			return buildtool;
		}
		
		public virtual void toolOptionChanged(ToolOptionsPageHost host, System.String key)
		{
			// Notifications are suppressed while the settings manager reports the UI is still
			// initializing, so controls being filled with their first values do not fan out change
			// events.
			if (toolOptionChangeListeners != null && !settingsManager.isUIInitializing())
			{
				for (int i = 0; i < toolOptionChangeListeners.Count; i++)
				{
					((ToolOptionChangeListener) toolOptionChangeListeners[i]).toolOptionChanged(host, key);
				}
			}
		}
		
		public virtual void  nodeOptionChanged(INode node)
		{
		}
		
		/**
		* Called with the key of the param changed (if not available, the key is null)
		*/
		public virtual void  fireToolOptionParamChanged(System.String key)
		{
			// A null key means the changed param is not known; no per-key controls are refreshed,
			// but listeners and the node are still notified.
			if (key != null)
			{
				updateUIElements(key);
			}
			// Per-key controls are refreshed before the change listeners run, so the listeners see
			// controls that already show the new value.
			toolOptionChanged(this, key);
			nodeOptionChanged(getNode());
		}
		
		/// <summary>
		/// Only clears the cache; the effective settings are fetched again lazily on the next
		/// getSettings call.
		/// </summary>
		public virtual void  settingsChanged()
		{
			nodeSettings = null;
		}
		
		/**
		* Register a list of OptionParamUIListener that will be called every time
		* the option or param specified by key changes value (either by using the
		* remove override button or by selecting a non-default value).
		* This method should be called by GUI controls that need to be kept
		* in sync with the current value of an option or param.
		*/
		public virtual void  addOptionParamUIListener(System.String key, OptionParamUIListener listener)
		{
			// The same key may collect several controls, for example a checkbox, a label and an
			// argument field created for one option.
			java.util.List v = (java.util.List) (optionUIHash.get(key));
			if (v == null)
			{
				v = new java.util.ArrayList();
				optionUIHash.put(key, v);
			}
			v.add(listener);
		}
		
		/**
		* Update ui for controls that should be kept in sync for this key.
		*/
		public virtual void  updateUIElements(System.String key)
		{
			java.util.List v = (java.util.List) (optionUIHash.get(key));
			if (v != null)
			{
				for (int i = 0; i < v.size(); i++)
				{
					System.Object o = v.get(i);
					// Entries are either listeners or plain controls; anything of another type is
					// skipped.
					if (o is OptionParamUIListener)
					{
						((OptionParamUIListener) o).updateOptionUI();
					}
					else if (o is System.Windows.Forms.Control)
					{
						((System.Windows.Forms.Control) o).Refresh();
					}
				}
			}
		}
		
		/**
		* Get an Option for an optionKey within this browser context.
		*
		* @param optionKey the key of the option, could be any subkey (e.g. xxx.type)
		* @return a Option instance
		*/
		public virtual Option getOption(System.String optionKey)
		{
			return getOption(null, optionKey);
		}
		
		/**
		* Get an Option for an optionKey and group within this browser context.
		*
		* @param optionKey the key of the option, could be any subkey (e.g. xxx.type)
		* @param group the group id within the OptionInfo that you are interested in
		* @return a Option instance
		*/
		public virtual Option getOption(System.String group, System.String optionKey)
		{
			//find the delegate in the hash
			System.String fullGroup = optionKey;
			// The cache key is the option key, a dot, then the group, so option "x" in group "g"
			// is cached under "x.g", and without a group it is just "x".
			if (group != null)
				fullGroup = "" + fullGroup + "." + group;
			
			ExplorerOptionDelegate opt = (ExplorerOptionDelegate) (delegateHash.get(fullGroup));
			// A delegate is created once per key and group pair and then reused, so repeated
			// lookups return the same instance.
			if (opt == null)
			{
				opt = new ExplorerOptionDelegate(this, optionKey, group);
				//save the key for containers checkboxes
				if ((group != null) && (!"".Equals(group)))
				{
					java.util.List optionList = (java.util.List) (groupList.get(group));
					if (optionList == null)
					{
						optionList = new java.util.ArrayList();
						groupList.put(group, optionList);
					}
					optionList.add(opt);
				}
				delegateHash.put(fullGroup, opt);
			}
			return opt;
		}
		
		public virtual Settings getSettings()
		{
			if (nodeSettings == null)
			{
				nodeSettings = settingsManager.getEffectiveSettings(this);
			}
			return nodeSettings;
		}
		
		public virtual void  enableOptionGroup(System.String group, bool enable)
		{
			// Group "g" gives the key "container.g.containerenabled"; isOptionGroupEnabled has to
			// build exactly the same string.
			System.String key = "container" + '.' + group + '.' + "containerenabled";
			// Stored as "1" or "0", and this map is returned as the custom persistence data.
			groupsMap.put(key, enable ? "1" : "0");
		}
		
		public virtual bool isOptionGroupEnabled(System.String group)
		{
			System.String key = "container" + '.' + group + '.' + "containerenabled";
			// An explicit in-memory value always takes precedence; otherwise the node property
			// stored under the persistence category is read, and a missing value counts as
			// disabled.
			if (groupsMap.containsKey(key))
			{
				return "1".Equals(groupsMap.get(key));
			}
			else
			{
				// It's not necessary to check if the persitenceKey is already an override key,
				// because it's contained within the container categor, thus still not having to save the user's
				// containers key's seperatly
				System.String persistenceKey = getCustomPersistenceKey();
				System.String currentPersistence = getNode().getProperty(persistenceKey, key, null);
				return "1".Equals(currentPersistence);
			}
		}
		
		/**
		* Get a param for a paramKey within this browser context.
		*
		* @param paramKey the key of the param, could be any subkey (e.g. xxx.type)
		* @return a Param instance
		*/
		public virtual Param getParam(System.String paramKey)
		{
			// Unlike options, a new param delegate is created on every call and nothing is cached.
			ExplorerParamDelegate param = new ExplorerParamDelegate(this, paramKey);
			return param;
		}
		
		public virtual bool getDefaultEnabled(Option option)
		{
			bool defaultcheck = option.getOptionInfo().isEnabledByDefault();
			return defaultcheck;
		}
		
		public virtual bool isOptionEnabled(OptionInfo optionInfo)
		{
			return settingsManager.isEnabled(this, optionInfo);
		}
		
		public virtual bool isOptionOverriden(System.String optionKey)
		{
			return settingsManager.isOptionOverriden(this, optionKey);
		}
		
		public virtual bool hasOption(OptionInfo optionInfo)
		{
			return settingsManager.hasOption(this, optionInfo);
		}
		
		public virtual bool isParamOverriden(System.String paramKey)
		{
			return settingsManager.isParamOverriden(this, paramKey);
		}
		
		public virtual void  removeOptionOverride(System.String optionKey)
		{
			settingsManager.removeOptionOverride(this, optionKey);
		}
		
		public virtual void  removeParamOverride(System.String paramKey)
		{
			settingsManager.removeParamOverride(this, paramKey);
		}
		
		public virtual Map getCustomPersistenceData()
		{
			return groupsMap;
		}
		
		public virtual System.String getCustomPersistenceKey()
		{
			// A null configuration or platform becomes the wildcard "*". The toolset and tool are
			// not given such a fallback and must be set.
			System.String cfgKey = (getBuildConfiguration() == null)?"*":getBuildConfiguration().getKey();
			System.String platKey = (getTargetPlatform() == null)?"*":getTargetPlatform().getKey();
			return ToolSettingsStorageKeys.getOptionParamCategory(platKey, cfgKey, getBuildToolset().getKey(), getBuildTool().getKey());
		}
		
		public virtual System.Windows.Forms.CheckBox createOptionCheckbox(Option option)
		{
			// Every created control is also registered as a UI listener under its info key, so
			// fireToolOptionParamChanged for that key refreshes it.
			BOEOptionCheckbox checkBox = new BOEOptionCheckbox(this, option);
			System.String key = option.getOptionInfo().getKey();
			addOptionParamUIListener(key, checkBox);
			return (System.Windows.Forms.CheckBox) checkBox;
		}
		
		public virtual System.Windows.Forms.RadioButton createOptionRadioButton(Option option, Option[] allOptions)
		{
			BOERadioButton radio = new BOERadioButton(this, option, allOptions);
			System.String key = option.getOptionInfo().getKey();
			addOptionParamUIListener(key, radio);
			return radio;
		}
		
		public virtual System.Windows.Forms.Label createLabel(OptionInfo optionInfo)
		{
			BOEOptionLabel lab = new BOEOptionLabel(this, optionInfo);
			System.String key = optionInfo.getKey();
			addOptionParamUIListener(key, lab);
			return lab;
		}
		
		public virtual System.Windows.Forms.Label createLabel(ParamInfo paramInfo)
		{
			BOEParamLabel lab = new BOEParamLabel(this, paramInfo);
			System.String key = paramInfo.getKey();
			addOptionParamUIListener(key, lab);
			return lab;
		}
		
		public virtual System.Windows.Forms.Control createOptionArgumentUI(OptionInfo optionInfo)
		{
			BuildOptionExplorerArgumentUI lab = new BuildOptionExplorerArgumentUI(this, optionInfo);
			System.String key = optionInfo.getKey();
			addOptionParamUIListener(key, lab);
			return lab;
		}
		
		public virtual System.Windows.Forms.Control createParamArgumentUI(ParamInfo paramInfo)
		{
			BuildOptionExplorerArgumentUI lab = new BuildOptionExplorerArgumentUI(this, paramInfo);
			System.String key = paramInfo.getKey();
			addOptionParamUIListener(key, lab);
			return lab;
		}
		
		public virtual System.Windows.Forms.Button createEditButton(Option option)
		{
			DebugTraces.assert(false);
			return null; // we don't need this in Explorer
		}
		
		public virtual System.Windows.Forms.Button createEditButton(Param param)
		{
			DebugTraces.assert(false);
			return null; // we don't need this in Explorer
		}
		
		public virtual SettingsManager getSettingsManager()
		{
			return settingsManager;
		}
	}
}

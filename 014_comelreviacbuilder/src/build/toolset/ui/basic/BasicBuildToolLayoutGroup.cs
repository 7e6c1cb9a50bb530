/*
 * Abstract base for layout groups. It stores a key, an integer group type, a name and a
 * description, all of which can be changed. Child groups go into a list that is only created on
 * the first addLayoutGroup. Subclasses decide which options and parameters belong to the group and
 * supply its layout info and master option key.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset.ui.basic
{
	using com.elrevia.cbuilder.build.toolset;
	using com.elrevia.cbuilder.build.toolset.ui;
	public abstract class BasicBuildToolLayoutGroup : BuildToolLayoutGroup
	{
		/// <summary>
		/// The constructors chain, so name and description stay null when a shorter form is used.
		/// </summary>
		protected BasicBuildToolLayoutGroup(System.String key, int groupType) : base()
		{
			layoutGroups = null;
			this.key = key;
			this.groupType = groupType;
		}
		protected BasicBuildToolLayoutGroup(System.String key, int groupType, System.String name) : this(key, groupType)
		{
			this.name = name;
		}
		protected BasicBuildToolLayoutGroup(System.String key, int groupType, System.String name, System.String description) : this(key, groupType, name)
		{
			this.description = description;
		}
		virtual public System.String getName()
		{
			return name;
		}
		virtual public System.String getDescription()
		{
			return description;
		}
		virtual public System.String getKey()
		{
			return key;
		}
		virtual public int getGroupType()
		{
			return groupType;
		}
		virtual public void  setName(System.String name)
		{
			this.name = name;
		}
		virtual public void  setDescription(System.String desc)
		{
			this.description = desc;
		}
		/// <summary>
		/// BasicBuildToolLayout.getLayoutGroup matches on this key, so changing it after the group
		/// is added changes how the group is found.
		/// </summary>
		virtual public void  setKey(System.String key)
		{
			this.key = key;
		}
		virtual public void  setGroupType(int groupType)
		{
			this.groupType = groupType;
		}
		/// <summary>
		/// Children must be BasicBuildToolLayoutGroup instances, although getLayoutGroups returns
		/// them typed as BuildToolLayoutGroup.
		/// </summary>
		virtual public void  addLayoutGroup(BasicBuildToolLayoutGroup layoutGroup)
		{
			if (layoutGroups == null)
			{
				layoutGroups = new System.Collections.ArrayList();
			}
			layoutGroups.Add(layoutGroup);
		}
		virtual public BuildToolLayoutGroup[] getLayoutGroups()
		{
			if (layoutGroups != null)
			{
				System.Collections.ArrayList listTemp = layoutGroups;
                return (BuildToolLayoutGroup[])listTemp.ToArray(typeof(BuildToolLayoutGroup));
            }
			else
			{
				// Unlike BasicBuildToolLayout, a group with no children returns null rather than
				// an empty array, so callers must check for null.
				return null;
			}
		}
		abstract public bool containsOptionInfo(OptionInfo optionInfo);
		abstract public bool containsParamInfo(ParamInfo paramInfo);
		abstract public BuildToolLayoutInfo getLayoutInfo();
		abstract public System.String getMasterOptionKey();
		abstract public OptionElement getOptionElement(System.String optionKey);
		abstract public OptionInfo[] getOptionInfos();
		abstract public ParamInfo[] getParamInfos();
		protected internal System.String name;
		protected internal System.String description;
		protected internal int groupType;
		protected internal System.String key;
		private System.Collections.ArrayList layoutGroups;
    }
}

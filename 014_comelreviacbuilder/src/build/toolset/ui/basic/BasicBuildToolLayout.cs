/*
 * Holds a build tool and its top-level layout groups in the order they were added. The group list
 * is only created on the first addLayoutGroup, so until then both lookups return empty results
 * instead of failing.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset.ui.basic
{
	
	using com.elrevia.cbuilder.build.toolset;
	using com.elrevia.cbuilder.build.toolset.ui;
	public class BasicBuildToolLayout : BuildToolLayout
	{
		public BasicBuildToolLayout(BuildTool buildTool)
		{
			optionGroups = null;
			this.buildTool = buildTool;
		}
		virtual public BuildToolLayoutGroup[] getLayoutGroups()
		{
			if (optionGroups == null)
			{
				// A shared static empty array is returned here, so callers never get null, even
				// when there are no groups.
				return BasicBuildToolLayout.EMPTY_LGROUP;
			}
            System.Collections.ArrayList listTemp = optionGroups;
            // Each call builds a new array, so changing it does not alter the stored groups.
            return (BuildToolLayoutGroup[])listTemp.ToArray(typeof(com.elrevia.cbuilder.build.toolset.ui.BuildToolLayoutGroup));
		}
		virtual protected internal void addLayoutGroup(BuildToolLayoutGroup optionGroup)
		{
			if (optionGroups == null)
			{
				optionGroups = new System.Collections.ArrayList();
			}
			optionGroups.Add(optionGroup);
		}
		virtual public BuildToolLayoutGroup getLayoutGroup(System.String groupKey)
		{
			if (groupKey == null || optionGroups == null || optionGroups.Count <= 0)
			{
				return null;
			}
			// This is a linear scan, so when two groups share a key, the one added first is
			// returned.
			for (int i = 0; i < optionGroups.Count; i++)
			{
				BuildToolLayoutGroup g = (BuildToolLayoutGroup) optionGroups[i];
				if (g.getKey().Equals(groupKey))
				{
					return g;
				}
			}
			return null;
		}
		virtual public BuildTool getBuildTool()
		{
			return buildTool;
		}
		private System.Collections.ArrayList optionGroups;
		protected internal BuildTool buildTool;
		private static BuildToolLayoutGroup[] EMPTY_LGROUP = new BuildToolLayoutGroup[]{};
	}
}

/*
 * Concrete layout group that records its options and parameters by key. Each option's info and
 * OptionElement go into hashtables, and its key is appended to an insertion-order list.
 * getOptionInfos sorts by that list and caches the array until the next addOptionInfo. Parameters
 * come back sorted by ordinal key comparison. Layout info and the master option key are plain
 * values set from outside.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset.ui.basic
{
	using com.elrevia.cbuilder.build.toolset;
	using com.elrevia.cbuilder.build.toolset.ui;

	public class BasicBuildToolLayoutSettingsGroup : BasicBuildToolLayoutGroup
	{
		public BasicBuildToolLayoutSettingsGroup(System.String key, int groupType, System.String name, System.String description) : base(key, groupType, name, description)
		{
			optionInfoHash = new System.Collections.Hashtable();
			paramInfoHash = new System.Collections.Hashtable();
			optionElements = new System.Collections.Hashtable();
			optionInfoOrder = new System.Collections.ArrayList();
			optionInfos = null;
			paramInfos = null;
			layoutInfo = null;
			masterOptionKey = null;
		}
		public override OptionInfo[] getOptionInfos()
		{
			// The cached array is rebuilt only when it is null, and addOptionInfo sets it back to
			// null.
			if (optionInfos == null)
			{
                System.Collections.ArrayList listTemp = new System.Collections.ArrayList();
                System.Collections.IEnumerator _tempEnum =  optionInfoHash.Keys.GetEnumerator();
				object keyTemp;
				while (_tempEnum.MoveNext())
				{
                    keyTemp = _tempEnum.Current;
					listTemp.Add(optionInfoHash[keyTemp]);
				}
				// Hashtable order is arbitrary, so this sort restores insertion order. Adding "b"
				// and then "a" gives the order [b, a], and the result lists b first.
				listTemp.Sort(new OptionInfoOrderComparator(this));
				optionInfos = (OptionInfo[]) listTemp.ToArray(typeof(OptionInfo));
			}
			return optionInfos;
		}
		virtual public void  addOptionInfo(OptionInfo optionInfo, OptionElement element)
		{
			optionInfoHash[optionInfo.getKey()] = optionInfo;
			optionElements[optionInfo.getKey()] = element;
			// Adding an existing key again replaces its info and element, but appends the key a
			// second time. IndexOf finds the first occurrence, so the option keeps its original
			// position.
			optionInfoOrder.Add(optionInfo.getKey());
			optionInfos = null;
		}
		override public bool containsOptionInfo(OptionInfo optionInfo)
		{
			return optionInfoHash.ContainsKey(optionInfo.getKey());
		}
		override public ParamInfo[] getParamInfos()
		{
			if (paramInfos == null)
			{
                System.Collections.ArrayList listTemp = new System.Collections.ArrayList();
                System.Collections.IEnumerator _tempEnum =  paramInfoHash.Keys.GetEnumerator();
                object keyTemp;
				while (_tempEnum.MoveNext())
				{
                    keyTemp = _tempEnum.Current;
					listTemp.Add(paramInfoHash[keyTemp]);
				}
				// Ordinal comparison orders by character code, so "Z" sorts before "a".
				listTemp.Sort(new ParamInfoKeyComparator(this));
				paramInfos = (ParamInfo[]) listTemp.ToArray(typeof(ParamInfo));
			}
			return paramInfos;
		}

        public virtual void addParamInfo(ParamInfo paramInfo)
        {
            // The argument must be an OptParamInfo, or the cast throws InvalidCastException. A
            // repeated key replaces the earlier entry.
            paramInfoHash[((OptParamInfo)paramInfo).getKey()] = paramInfo;
        }

		override public bool containsParamInfo(ParamInfo paramInfo)
		{
			return paramInfoHash.ContainsKey(paramInfo.getKey());
		}

        public  virtual void setLayoutInfo(BuildToolLayoutInfo layoutInfo)
        {
			this.layoutInfo = layoutInfo;
		}

		override public BuildToolLayoutInfo getLayoutInfo()
		{
			return layoutInfo;
		}

        override public OptionElement getOptionElement(System.String optionKey)
        {
			// An unknown key returns null, because the Hashtable indexer returns null for missing
			// keys.
			return optionElements == null?null:(OptionElement) optionElements[optionKey];
		}
		virtual public void  setMasterOptionKey(System.String value)
		{
			masterOptionKey = value;
		}
		override public System.String getMasterOptionKey()
		{
			return masterOptionKey;
		}
		protected internal System.Collections.Hashtable optionInfoHash;
		protected internal System.Collections.Hashtable paramInfoHash;
		private System.Collections.Hashtable optionElements;
		private System.Collections.ArrayList optionInfoOrder;
		private OptionInfo[] optionInfos;
		private ParamInfo[] paramInfos;
		private BuildToolLayoutInfo layoutInfo;
		private System.String masterOptionKey;
		
		private class OptionInfoOrderComparator : System.Collections.IComparer
		{
			public virtual int Compare(System.Object o1, System.Object o2)
			{
				// The result is the difference between the two list positions. A key missing from
				// the list has position -1, so it sorts first.
				return this.enclosing.optionInfoOrder.IndexOf(((OptionInfo) o1).getKey()) - this.enclosing.optionInfoOrder.IndexOf(((OptionInfo) o2).getKey());
			}
            internal OptionInfoOrderComparator(BasicBuildToolLayoutSettingsGroup enclosingInstance)
			{
				this.enclosing = enclosingInstance;
			}
			private BasicBuildToolLayoutSettingsGroup enclosing;
		}
		
		private class ParamInfoKeyComparator : System.Collections.IComparer
		{
			public virtual int Compare(System.Object o1, System.Object o2)
			{
				return System.String.CompareOrdinal(((ParamInfo) o1).getKey(), ((ParamInfo) o2).getKey());
			}
            internal ParamInfoKeyComparator(BasicBuildToolLayoutSettingsGroup enclosingInstance)
			{
				this.enclosing = enclosingInstance;
			}
			private BasicBuildToolLayoutSettingsGroup enclosing;
		}
	}
}

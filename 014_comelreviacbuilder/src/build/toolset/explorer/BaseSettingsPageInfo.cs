/*
 * Describes one tool option page, holding a build tool and three arrays of option infos that are
 * fetched by classification and cached. getOptParamInfos gathers the entries of all three arrays
 * that belong on the default property page, and marks each one it keeps as having a property page.
 * Subclasses supply the title, description, help context and page creation. They may also override
 * the three classification getters, which return null here. contains reads the standard and select
 * caches directly, so both getters must have run before it is called.
 */
using System;
using System.Collections;
using com.elrevia.cbuilder.build.explorer;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
	[
	JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPageInfo;")
	]
	public abstract class BaseSettingsPageInfo : ToolOptionPageInfo
	{

		/// <summary>
		/// The tool that supplies option infos by classification; subclasses read it directly.
		/// </summary>
		[JavaFlags(4)]
		public BuildTool tool;

		/// <summary>
		/// Cached result for the standard classification; stays null until getStandardOptionInfos
		/// first runs.
		/// </summary>
		private OptParamInfo[] standardOptionInfos;

		private OptParamInfo[] selectOptionInfos;

		private OptParamInfo[] nonExclusiveOptionInfos;

		public abstract ToolOptionPage createPage(ToolOptionsPageHost host);

		public abstract string getDescription();

		public abstract string getHelpContext();

		public abstract string getTitle();

		public BaseSettingsPageInfo(BuildTool tool)
			: base()
		{
			this.standardOptionInfos = null;
			this.selectOptionInfos = null;
			this.nonExclusiveOptionInfos = null;
			this.tool = tool;
		}

		public virtual BuildTool getBuildTool()
		{
			return this.tool;
		}

		/// <summary>
		/// Walks the standard, select and non-exclusive lists in that order and keeps the entries
		/// shown on the default property page. Each kept entry is marked as having a property page,
		/// a change to a shared info object that later pages can see. Example: standard [a shown, b
		/// hidden], select [c shown] and non-exclusive [] give [a, c], with a and c marked.
		/// </summary>
		public virtual OptParamInfo[] getOptParamInfos()
		{
			java.util.List list = new java.util.ArrayList();
			OptParamInfo[] infos = this.getStandardOptionInfos();
			int num = 0;
			while (num < infos.Length)
			{
				if (infos[num].getShowOnDefaultPropertyPage())
				{
					infos[num].setHasPropertyPage(true);
					list.add(infos[num]);
				}
				num++;
			}
			infos = this.getSelectOptionInfos();
			int num1 = 0;
			while (num1 < infos.Length)
			{
				if (infos[num1].getShowOnDefaultPropertyPage())
				{
					infos[num1].setHasPropertyPage(true);
					list.add(infos[num1]);
				}
				num1++;
			}
			infos = this.getNonExclusiveOptionInfos();
			int num2 = 0;
			while (num2 < infos.Length)
			{
				if (infos[num2].getShowOnDefaultPropertyPage())
				{
					infos[num2].setHasPropertyPage(true);
					list.add(infos[num2]);
				}
				num2++;
			}
			return (OptParamInfo[])list.toArray(new OptParamInfo[list.size()]);
		}

		/// <summary>
		/// Fetches from the tool once and caches the result; if the tool returns null, the fetch is
		/// repeated on every call.
		/// </summary>
		public virtual OptParamInfo[] getStandardOptionInfos()
		{
			if (this.standardOptionInfos == null)
			{
				this.standardOptionInfos = this.tool.getInfoClassifiedAs(this.getStandardOptionClassification());
			}
			return this.standardOptionInfos;
		}

		public virtual OptParamInfo[] getSelectOptionInfos()
		{
			if (this.selectOptionInfos == null)
			{
				this.selectOptionInfos = this.tool.getInfoClassifiedAs(this.getSelectOptionClassification());
			}
			return this.selectOptionInfos;
		}

		public virtual OptParamInfo[] getNonExclusiveOptionInfos()
		{
			if (this.nonExclusiveOptionInfos == null)
			{
				this.nonExclusiveOptionInfos = this.tool.getInfoClassifiedAs(this.getNonExclusiveOptionClassification());
			}
			return this.nonExclusiveOptionInfos;
		}

		/// <summary>
		/// Matches entries by key, not by reference, and checks only the standard and select
		/// caches.
		/// </summary>
		public virtual bool contains(OptParamInfo info)
		{
			string str = info.getKey();
			for (int i = 0; i < this.standardOptionInfos.Length; i++)
			{
				if (str.Equals(this.standardOptionInfos[i].getKey()))
				{
					return true;
				}
			}
			for (int i1 = 0; i1 < this.selectOptionInfos.Length; i1++)
			{
				if (str.Equals(this.selectOptionInfos[i1].getKey()))
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Null by default; a subclass returns the classification passed to getInfoClassifiedAs.
		/// </summary>
		[JavaFlags(4)]
		public virtual string getStandardOptionClassification()
		{
			return null;
		}

		[JavaFlags(4)]
		public virtual string getSelectOptionClassification()
		{
			return null;
		}

		[JavaFlags(4)]
		public virtual string getNonExclusiveOptionClassification()
		{
			return null;
		}

		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[JavaFlags(4227076)]
		public virtual object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}

		[JavaFlags(4227073)]
		public override string ToString()
		{
			return ObjectImpl.jloToString(this);
		}
	}
}

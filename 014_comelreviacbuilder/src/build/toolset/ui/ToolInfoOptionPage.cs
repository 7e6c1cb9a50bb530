/*
 * A debug option page that lists, as key/value rows, what a build host holds: its settings with
 * their params and options, the node's properties and the host's custom persistence data. The
 * two-argument constructor keeps the host and page info and uses the info's title as the control's
 * text. initialize clears the list view, then calls addSettings and the two addMapEntries passes
 * in that order, each writing rows through addItem. saveSettings writes only the host's custom
 * persistence data back to the node, and nothing here edits the values shown.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using com.ms.vjsharp.cor;
namespace com.elrevia.cbuilder.build.toolset.ui
{	[JavaInterfaces("1;com/elrevia/cbuilder/build/explorer/ToolOptionPage;")]
	public class ToolInfoOptionPage : UserControl, com.elrevia.cbuilder.build.explorer.ToolOptionPage
	{
		public ToolInfoOptionPage()
		{
			
			//
			// Required for Win for Designer support
			//
			InitializeComponent();
			list = null;
		}
		
		public ToolInfoOptionPage(com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost host, com.elrevia.cbuilder.build.explorer.ToolOptionPageInfo pageInfo) : this()
		{
			this.host = host;
			this.pageInfo = pageInfo;
			Text = pageInfo.getTitle();
		}
		
		public virtual com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost getHost()
		{
			return host;
		}

		public virtual com.elrevia.cbuilder.build.explorer.ToolOptionPageInfo getInfo()
		{
			return pageInfo;
		}

		public virtual Elrevia.Studio.Interop.InteropWindow getInteropWindow()
		{
			// Built lazily on the first call and reused after that; since getPageComponent returns
			// this control, the wrapper is made once unless an override returns null.
			if (interopWindow == null && getPageComponent() != null)
			{
				interopWindow = new Elrevia.Studio.Interop.InteropWindow(getPageComponent());
			}
			return interopWindow;
		}

		/// <summary>
		/// Fixed size hints that do not depend on how many rows are shown.
		/// </summary>
		public virtual int preferredHeight()
		{
			return 150;
		}

		public virtual int preferredWidth()
		{
			return 200;
		}
		
		public virtual System.Windows.Forms.Control getPageComponent()
		{
			return this;
		}

		/// <summary>
		/// Adds one row: text fills the first column, headed Key, and details becomes the sub-item
		/// shown under Value.
		/// </summary>
		private void addItem(string text, string details)
		{
			ListViewItem item = list.Add(text);
			item.SubItems.Add(details);
		}

		private void addSettings(com.elrevia.cbuilder.build.toolset.Settings settings, string msg)
		{
			// A blank row separates this block from whatever was written before it.
			addItem("","");
			
			com.elrevia.cbuilder.build.toolset.BuildTool bt =
				(settings == null) ? 
				null : settings.getBuildTool();
			
			// Placeholders keep the header readable when data is missing: settings with key "S"
			// and no build tool give "S:(NO TOOL)", and null settings give "(NULL):(NO TOOL)".
			string stk =
				(settings == null) ? "(NULL)" :
					settings.getKey() == null ? "(NO KEY)" :
						settings.getKey();
			
			string btk = (bt == null) ? "(NO TOOL)" : bt.getKey();
            
			addItem(
				String.Format("[[SETTINGS: {0}", msg),
				String.Format("{0}:{1}", stk, btk));
            
			// With null settings only the separator and header rows are written.
			if(settings == null)
				return;
            
			// Output Params which are defined for this settings/tool combination
			com.elrevia.cbuilder.build.toolset.Param [] ps = settings.getParams();
            
			// Params are numbered from 0 in array order, so the third one is labelled starting
			// with "2: ".
			for(int i = 0; i < ps.Length; i ++)
			{
				com.elrevia.cbuilder.build.toolset.Param p = ps[i];
				com.elrevia.cbuilder.build.toolset.ParamInfo info = p.getParamInfo();
				string pki = String.Format("{0}: \"{1}\"", new java.lang.Integer(i), 
					ToolInfoManager.getParamInfoDesc(info));
                
				string pd = ToolInfoManager.getParamDesc(p);
				addItem(pki, pd);
			}
			
			// Output Options which are defined for this settings/tool combination
			com.elrevia.cbuilder.build.toolset.Option [] os = settings.getOptions();
			foreach(com.elrevia.cbuilder.build.toolset.Option o in os)
			{
				string oki = ToolInfoManager.getOptionInfoDesc(o);
				string oa = ToolInfoManager.getOptionArgDesc(o);
				addItem(oki, oa);
			}
		}
		
		
		
		/// <summary>
		/// Writes nothing for an empty map; otherwise a title row, one numbered row per key in the
		/// map's iteration order, and a trailing blank row.
		/// </summary>
		private void addMapEntries(java.util.Map map, string title)
		{
			java.util.Iterator iter = map.keySet().iterator();
			if(iter.hasNext())
			{
				addItem(String.Format("[[[[ {0} ]]]]", title), "");
				
				int count = 0;
				while(iter.hasNext())
				{
					object key = iter.next();
					object val = map.get(key);
					string valstr = com.ms.vjsharp.lang.ObjectImpl.toString(val);
					
					// Object arrays are flattened so each element is bracketed, e.g. {"a","b"}
					// becomes "[a][b]"; other values keep their plain string form.
					if(val is object[])
					{
						java.lang.StringBuffer sb = new java.lang.StringBuffer();
						object[] vals = (object[]) val;
						for(int i = 0; i < vals.Length; i ++)
						{
							sb.append('[');
							sb.append(com.ms.vjsharp.lang.ObjectImpl.toString(vals[i]));
							sb.append(']');
						}
						valstr = sb.ToString();
					}
					
					string keystr = com.ms.vjsharp.lang.ObjectImpl.toString(key);
					
					// Drops the shared property-class prefix so keys stay short, e.g.
					// "com.elrevia.cbuilder.properties.Foo" shows as "Foo".
					if(keystr.StartsWith(BOR_PROP_CLASSNAME))
					{
						keystr = keystr.Substring(BOR_PROP_CLASSNAME.Length);
					}
					
					addItem(String.Format("{0}.{1}", new java.lang.Integer(count ++), keystr), 
						valstr);
				}
				addItem("","");
			}
		}
		
		/// <summary>
		/// Lists the host's settings, then the node's properties and the host's own persisted data.
		/// </summary>
		public virtual void initialize()
		{
			// Clears first so each call starts the list view from empty.
			lv.Items.Clear();
			addSettings(host.getSettings(), host.getBuildTool().getDisplayName());
			addMapEntries(host.getNode().getProperties(), "Node properties");
			addMapEntries(host.getCustomPersistenceData(), "Custom data");
		}

		public virtual void saveSettings()
		{
			// Only the custom persistence data is saved, under the host's custom key; the settings
			// listed on the page are not written here.
			ToolInfoManager.saveMapToNode(host.getNode(), host.getCustomPersistenceKey(), host.getCustomPersistenceData());
		}

		
		#region Designer Region
		private Elrevia.Studio.Interop.InteropWindow interopWindow;
		private System.ComponentModel.Container components;
		private System.Windows.Forms.ColumnHeader col1;
		private System.Windows.Forms.ColumnHeader col2;
		private System.Windows.Forms.ListView lv;
		private com.elrevia.cbuilder.build.explorer.ToolOptionsPageHost host;
		private com.elrevia.cbuilder.build.explorer.ToolOptionPageInfo pageInfo;
		private ListView.ListViewItemCollection list;
		const string BOR_PROP_CLASSNAME = "com.elrevia.cbuilder.properties.";
		#endregion

		public virtual void highlightInfo(com.elrevia.cbuilder.build.toolset.OptParamInfo info)
		{
		}
		
		public virtual System.Drawing.Icon getIcon()
		{
			return null;
		}

		#region " Designer Generated Code "
		/// <summary>
		///   Clean up any resources being used.
		/// </summary>
		[JavaFlags(4)]
		override protected void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		///   Required method for Designer support - do not modify
		///   the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lv = new System.Windows.Forms.ListView();
			this.col1 = new System.Windows.Forms.ColumnHeader();
			this.col2 = new System.Windows.Forms.ColumnHeader();
			this.SuspendLayout();
			// 
			// lv
			// 
			this.lv.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] { this.col1, this.col2 });
			this.lv.Dock = System.Windows.Forms.DockStyle.Fill;
			this.lv.GridLines = true;
			this.lv.Location = new System.Drawing.Point(0, 0);
			this.lv.Name = "lv";
			this.lv.Size = new System.Drawing.Size(440, 344);
			this.lv.TabIndex = 0;
			this.lv.View = System.Windows.Forms.View.Details;
			// 
			// col1
			// 
			this.col1.Text = "Key";
			this.col1.Width = 125;
			// 
			// col2
			// 
			this.col2.Text = "Value";
			this.col2.Width = 300;
			// 
			// ToolInfoOptionPage
			//
			this.Controls.Add(this.lv);
			this.Name = "ToolInfoOptionPage";
			this.Size = new System.Drawing.Size(440, 344);
			this.ResumeLayout(false);

		}

		#endregion
	}
}

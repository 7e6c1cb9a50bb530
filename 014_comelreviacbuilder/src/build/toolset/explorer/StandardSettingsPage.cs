/*
 * A WinForms panel that shows a page's options inside a single group box, which is titled with the
 * page title and docked to the top. initialize marks the host's settings manager as initializing.
 * It then adds one entry per option through BaseSettingsPage.setupOptionOrParam, passing a row
 * counter along, sizes the group box and clears the flag. saveSettings writes the managed settings
 * and the custom persistence data to the host's node. highlightInfo finds the control whose Tag
 * carries a matching option key and focuses it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.ui;
using Elrevia.Studio.ToolsAPI;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
	public class StandardSettingsPage : GridBagLayoutPanel, ToolOptionPage
    {
        private ToolOptionsPageHost host;
        protected ToolOptionPageInfo pageInfo;
        private int pos = 0;
		protected GridBagLayoutGroupBox groupBox;
		/// <summary>
		/// Created on first request by getInteropWindow and then reused.
		/// </summary>
		private Elrevia.Studio.Interop.InteropWindow interopWindow = null;
		
		public StandardSettingsPage(ToolOptionsPageHost host, ToolOptionPageInfo pageInfo)
        {
            this.host = host;
			this.pageInfo = pageInfo;

			// Options are added to this group box, not to the page directly, so its size sets the
			// page's visible content. AutoScroll is turned off on the page.
			groupBox = new GridBagLayoutGroupBox();
			groupBox.Text = pageInfo.getTitle();
			this.Controls.Add(groupBox);
			groupBox.Parent = this;
			groupBox.Dock = DockStyle.Top;
			this.AutoScroll = false;
        }
        
        public virtual ToolOptionsPageHost getHost()
        {
            return this.host;
        }
                
        public virtual ToolOptionPageInfo getInfo()
        {
            return pageInfo;
        }
		
		public virtual Elrevia.Studio.Interop.InteropWindow getInteropWindow()
		{
			// getPageComponent returns this, so the window is built once around the page itself
			// unless a subclass returns null.
			if ((interopWindow == null) && (getPageComponent() != null))
				interopWindow = new Elrevia.Studio.Interop.InteropWindow(getPageComponent());
			return interopWindow;
		}
		
		public virtual int preferredHeight()
        {
            return getPreferredSize().height;
        }
        
        public virtual int preferredWidth()
        {
            return getPreferredSize().width;
        }
        
        /// <summary>
        /// Returns false straight away when the page info has no options. Otherwise each option
        /// call receives the row the previous call returned, starting from 0. The method returns
        /// true only if the final row is above 0.
        /// </summary>
        public virtual bool setupUI()
        {
            OptParamInfo[] optionList = pageInfo.getOptParamInfos();
            if (optionList == null || optionList.Length == 0) 
                return false;
                                               
            // Go through the list, add in each.
            int row = 0;
            for (int i=0; i < optionList.Length; ++i)
            {
                row = setupOptionOrParam(optionList[i], row);
            }  
                      
            return row > 0;
        }
        
        public virtual Control getPageComponent()
        {
            return this;
        }

        /// <summary>
        /// Subclasses can override this to lay out certain options differently. The base version
        /// delegates to the shared helper with this page's host and group box.
        /// </summary>
        public virtual int setupOptionOrParam(object obj, int row)
        {
            return BaseSettingsPage.setupOptionOrParam(host, groupBox, obj, row);
        }
        
        /// <summary>
        /// The initializing flag is set before any control is created and is cleared in finally, so
        /// an exception during setup does not leave the settings manager stuck in that state.
        /// </summary>
        public virtual void initialize()
        {
            host.getSettingsManager().setUIInitializing(true);
            try
            {
                setupUI();
                
                // Must run after setupUI, because the preferred size depends on the rows just
                // added.
                Size size = groupBox.getPreferredSize().toSize();
                groupBox.Size = size;

            }
            finally
            {
                host.getSettingsManager().setUIInitializing(false);
            }
        }

        /// <summary>
        /// Writes two things to the host's node: first the settings the manager picks for
        /// persistence, then the host's custom data under its custom persistence key.
        /// </summary>
        public virtual void saveSettings()
        {
            // Save off the settings
            Settings settings = host.getSettingsManager().getSettingsToPersist(host);
            ToolInfoManager.saveSettingsToNode(host.getNode(), settings, host);
            ToolInfoManager.saveMapToNode(host.getNode(), host.getCustomPersistenceKey(), host.getCustomPersistenceData());
        }
        
        /// <summary>
        /// A depth-first search in which each control's own Tag is checked before its children. The
        /// first match in that order wins. Matching compares getKey values, so a different
        /// OptParamInfo object with the same key still matches.
        /// </summary>
        private Control findControlWithInfo(Control control, OptParamInfo info)
        {
            StandardSettingsPage page = this;
            Object obj = control.Tag;
            if (obj is OptParamInfo && ((OptParamInfo)obj).getKey().Equals(info.getKey()))
                return control;
                
            // Go through all of the child controls and find this one.
            Control.ControlCollection cc = control.Controls;
            for (int i = 0; i < cc.Count; i++)
            {
                Control c = page.findControlWithInfo(cc[i], info);
                if (c != null)
                    return c;
            }
            return null;
        }
        
        /// <summary>
        /// Does nothing when no control carries the option's key.
        /// </summary>
        public virtual void highlightInfo(OptParamInfo info)
        {
			StandardSettingsPage page = this;
            Control control = page.findControlWithInfo(this, info);
            if (control != null)
                control.Focus();
        }

        public virtual Icon getIcon()
        {
            return null;
        }
        
        /// <summary>
        /// The scrolling values are fixed: the viewport wants the preferred size, and a unit step
        /// is 1 and a block step is 10, whatever rectangle, orientation or direction is passed in.
        /// </summary>
        public virtual Dimension getPreferredScrollableViewportSize()
        {
            return this.getPreferredSize();
        }

        public virtual int getScrollableUnitIncrement(Rectangle visibleRect, int orientation, int direction)
        {
            return 1;
        }

        public virtual int getScrollableBlockIncrement(Rectangle visibleRect, int orientation, int direction)
        {
            return 10;
        }

        /// <summary>
        /// Tracking the viewport width but not its height means content stretches sideways and
        /// scrolls vertically.
        /// </summary>
        public virtual bool getScrollableTracksViewportWidth()
        {
            return true;
        }

        public virtual bool getScrollableTracksViewportHeight()
        {
            return false;
        }
}
}

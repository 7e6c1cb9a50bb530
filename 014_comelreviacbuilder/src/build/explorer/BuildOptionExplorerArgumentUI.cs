/*
 * Wraps one option or parameter editor panel in a single-cell grid layout and passes color, value
 * and update calls straight through to it. Each constructor also registers the panel with the host
 * under the option's or parameter's key, so the host can notify the panel about that key.
 * lastMergeSetting is only stored here, for callers to read back.
 */
using System.Windows.Forms;

using com.ms.vjsharp.cor;

using com.elrevia.cbuilder.build.toolset;
using com.elrevia.cbuilder.build.toolset.explorer;
using com.elrevia.cbuilder.ui;

using java.util;

namespace com.elrevia.cbuilder.build.explorer
{
    public class BuildOptionExplorerArgumentUI : GridBagLayoutPanel, OptionParamUIListener, ExplorerArgumentUI
    {
        /// <summary>
        /// Space left below the panel, applied as the bottom inset of its layout constraints.
        /// </summary>
        private readonly int BOTTOM_PADDING = 6;
        private bool lastMergeSetting;
        private ArgumentInfoPanel argPanel;

        [JavaFlags(0)]
        public BuildOptionExplorerArgumentUI(ToolOptionsPageHost host, OptionInfo optionInfo)
        {
            argPanel = new OptionInfoPanel(host, optionInfo, this);
            host.addOptionParamUIListener(optionInfo.getKey(), argPanel);
            // The panel sits in column and row 0 with weights 1.0 and 0.0, so it takes extra width
            // but no extra height.
            addToLayout((Control)argPanel, new GridBagConstraints(0, 0, 1, 1, 1.0, 0.0, 17, 2, new Insets(0, 0, BOTTOM_PADDING, 0), 0, 0));
        }

        [JavaFlags(0)]
        public BuildOptionExplorerArgumentUI(ToolOptionsPageHost host, ParamInfo paramInfo)
        {
            argPanel = new ParamInfoPanel(host, paramInfo, this);
            host.addOptionParamUIListener(paramInfo.getKey(), argPanel);
            addToLayout((Control)argPanel, new GridBagConstraints(0, 0, 1, 1, 1.0, 0.0, 17, 2, new Insets(0, 0, BOTTOM_PADDING, 0), 0, 0));
        }

        public virtual void setColorsFor(Panel panel, bool selected, bool hasFocus)
        {
            argPanel.setColorsFor(panel, selected, hasFocus);
        }

        public virtual void setValue()
        {
            argPanel.setValue();
        }

        public virtual void updateOptionUI()
        {
            if (argPanel == null)
                return;
            argPanel.update();
        }

        public virtual bool getLastMergeSetting()
        {
            return lastMergeSetting;
        }

        public virtual void setLastMergeSetting(bool lastMergeSetting)
        {
            this.lastMergeSetting = lastMergeSetting;
        }
    }
}

/*
 * Declares what a settings panel exposes: its page host, a mutable row counter, and two lists of
 * option infos and param infos. The nested Basic class is a GridBagLayoutPanel that keeps all four
 * in fields and returns them through the interface methods.
 */
using java.util;

using com.elrevia.cbuilder.build.explorer;
using com.elrevia.cbuilder.ui;

namespace com.elrevia.cbuilder.build.toolset.explorer
{
    public interface SettingsPanel
    {
        ToolOptionsPageHost getHost();
        /// <summary>
        /// The row value is only stored and returned here, so whatever meaning it has comes from
        /// the callers that advance it.
        /// </summary>
        int getRow();
        void setRow(int i);
        List /* of OptionInfo */ getOptionInfoList();
        List /* of OptParamInfo */ getParamInfoList();

        public class Basic : GridBagLayoutPanel, SettingsPanel
        {
            public readonly ToolOptionsPageHost host;
            /// <summary>
            /// Starts at 0 and is public, so it can change through setRow or by writing the field
            /// directly.
            /// </summary>
            public int row = 0;
            public readonly List /* of OptionInfo */ optionList;
            public readonly List /* of OptParamInfo */ paramList;

            /// <summary>
            /// The lists are kept by reference, so changes the caller later makes to them show
            /// through the getters.
            /// </summary>
            public Basic(ToolOptionsPageHost host, List /* of OptionInfo */ optionList,
                List /* of OptParamInfo */ paramList)
            {
                this.host = host;
                this.optionList = optionList;
                this.paramList = paramList;
            }
            
            /// <summary>
            /// Leaves both lists null, so getOptionInfoList and getParamInfoList return null for
            /// panels built this way.
            /// </summary>
            public Basic(ToolOptionsPageHost host) : 
                this(host, null, null)
            {
            }
            
            public virtual ToolOptionsPageHost getHost()
            {
                return this.host;
            }
            
            public virtual int getRow()
            {
                return this.row;
            }
            
            public virtual void setRow(int i)
            {
                this.row = i;
            }
                        
            public virtual List /* of OptionInfo */ getOptionInfoList()
            {
                return this.optionList;
            }

            public virtual List /* of OptParamInfo */ getParamInfoList()
            {
                return this.paramList;
            }
        }
    }
}

/*
 * Describes how one option is shown: its key, an element-type string, an indent level, and whether
 * a break comes before or after it. The key and type are fixed at construction. Indent and the
 * break flags can be set, and default to 0 and false.
 */
#pragma warning disable 1591

namespace com.elrevia.cbuilder.build.toolset.ui.basic
{
	
	using com.elrevia.cbuilder.build.toolset;

	public class BasicOptionElement : OptionElement
	{
		/// <summary>
		/// BasicBuildToolLayoutSettingsGroup.addOptionInfo stores elements next to their option,
		/// and getOptionElement reads them back by key. Nothing here checks that optionKey matches
		/// that key.
		/// </summary>
		public BasicOptionElement(System.String optionKey, System.String elementType)
		{
			this.optionKey = optionKey;
			this.elementType = elementType;
		}
		virtual public System.String getElementType()
		{
			return elementType;
		}
		virtual public System.String getOptionKey()
		{
			return optionKey;
		}
		virtual public int getIndent()
		{
			return indent;
		}
		virtual public bool getBreakBefore()
		{
			return breakBefore;
		}
		virtual public bool getBreakAfter()
		{
			return breakAfter;
		}
        public virtual void setIndent(int indent)
        {
			this.indent = indent;
		}
        public virtual void setBreakBefore(bool value)
        {
            breakBefore = value;
		}
        public  virtual void setBreakAfter(bool value)
        {
            breakAfter = value;
		}
        private System.String elementType;
		private System.String optionKey;
		private int indent = 0;
		private bool breakBefore = false;
		private bool breakAfter = false;
    }
}

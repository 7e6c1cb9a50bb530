using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Controls
{
    /// <summary>What a multi-select list answers (MultiSelect, SelCount), written from its members' calls.</summary>
    public abstract partial class TCustomMultiSelectListControl
    {
        internal bool FMultiSelect;
        protected internal abstract void SetMultiSelect(bool Value);
        protected internal abstract int GetSelCount();

        public partial class mb
        {
            public static mb cqy;
        }
    }
}

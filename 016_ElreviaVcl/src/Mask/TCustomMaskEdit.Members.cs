using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Mask
{
    /// <summary>
    /// The members of TCustomMaskEdit its own code calls and no file held: the class reference's
    /// instance, the mask setter, the check of the text against the mask, the arrow keys.
    /// </summary>
    public partial class TCustomMaskEdit
    {
        public new partial class rk
        {
            public static rk cwc;
        }

        /// <summary>
        /// A new mask reformats the text to it; the edit is masked while the mask is not empty and
        /// then holds no more characters than the mask has places.
        /// </summary>
        internal void djs(string Value)
        {
            if (Value == EditMask)
                return;
            int SelStart = 0, SelStop = 0;
            if (HandleAllocated())
                GetSel(ref SelStart, ref SelStop);
            ReformatText(Value);
            maskState &= ~TMaskedState.msMasked;
            if (EditMask != "")
                maskState |= TMaskedState.msMasked;
            base.MaxLength = IsMasked && maxChars > 0 ? maxChars : 0;
            if (HandleAllocated() && Focused() && (TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                SetCursor(SelStart);
        }

        /// <summary>
        /// A changed masked text that does not fill the mask's required places puts the caret
        /// on the first one missing and raises ValidateError (EDBEditError).
        /// </summary>
        public virtual void ValidateEdit()
        {
            string Str = EditText;
            int Pos = 0;
            if (IsMasked && Modified && !Validate(Str, ref Pos))
            {
                if ((TComponentHelper.get_ComponentState(this) & TComponentState.csDesigning) == 0)
                {
                    maskState |= TMaskedState.msReEnter;
                    if (HandleAllocated())
                        SetFocus();
                }
                SetCursor(Pos);
                ValidateError();
            }
        }
    }

    /// <summary>The keys SetCursor sends to select the character at the caret: left, or right when the text runs right to left.</summary>
    internal static class dd
    {
        internal static readonly ushort[] a = { 37 /*VK_LEFT*/, 39 /*VK_RIGHT*/ };
    }
}

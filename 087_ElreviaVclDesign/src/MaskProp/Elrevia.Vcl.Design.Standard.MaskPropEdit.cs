using System;
using System.Linq;
using System.Text;
using Elrevia.Delphi;
using Elrevia.Vcl;
using Elrevia.Delphi.System;
using Elrevia.Vcl.Types;
using Elrevia.Vcl.Graphics;
using Elrevia.Vcl.Controls;
using Elrevia.Vcl.MaskUtils;
using Elrevia.Vcl.Classes;
using Elrevia.Vcl.Forms;
using Elrevia.Vcl.StdCtrls;
using Elrevia.Vcl.Mask;
using Elrevia.Vcl.ExtCtrls;
using Elrevia.Vcl.Dialogs;
using Elrevia.Vcl.Windows;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.SysUtils;

namespace Elrevia.Vcl.Design.MaskProp
{
    public class TMaskProperty : TStringProperty
    {
        public override TPropertyAttributes GetAttributes()
        {
            // Adds the ellipsis dialog and removes any expandable sub-properties.
            return (base.GetAttributes() | TPropertyAttributes.paDialog) & unchecked((TPropertyAttributes)(~TPropertyAttributes.paSubProperties));
        }

        public override void Edit()
        {
            string a = GetValue();
            // Writes back and marks modified only when the dialog is accepted and the text
            // actually changed.
            if (Unit.EditInputMask(ref a, base.PrivateDirectory))
            {
                if (GetValue() != a)
                {
                    SetValue(a);
                    Modified();
                }
            }
        }

        static TMaskProperty()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TMaskProperty([System.Runtime.InteropServices.In] IDesigner ADesigner, int APropCount)
            :
            base(ADesigner, APropCount)
        {
        }
    }

    public class TMaskForm : TForm
    {
        public TEdit InputMask;
        public TLabel Label1;
        public TListBox ListBox1;
        public TLabel Label2;
        public TLabel Label3;
        public TMaskEdit TestEdit;
        public TLabel Label4;
        public TEdit Blanks;
        public TBevel Bevel1;
        public TCheckBox SaveMaskCheck;
        public TButton Masks;
        public TOpenDialog OpenDialog1;
        public TButton OKButton;
        public TButton CancelButton;
        public TButton HelpButton;
        internal bool FUpdating;

        public void BlanksChange(object Sender)
        {
            string mask = InputMask.Text;
            // FUpdating stops this from rewriting the mask while InputMaskChange fills Blanks
            // itself.
            if (mask?.Length > 0 && !FUpdating)
                InputMask.Text = AddMaskOptions(mask);
        }

        public void InputMaskChange(object Sender)
        {
            TestEdit.Text = Elrevia.Vcl.Units.SysUtils.EmptyStr;
            TestEdit.EditMask = InputMask.Text;
            // Deselect the sample list when the mask no longer matches the selected sample.
            if (TestEdit.EditMask != GetListMaskValue(ListBox1.ItemIndex))
                ListBox1.ItemIndex = -1;
            FUpdating = true;
            SaveMaskCheck.set_Checked(Elrevia.Vcl.MaskUtils.Unit.MaskGetMaskSave(TestEdit.EditMask));
            string blank = Elrevia.Vcl.MaskUtils.Unit.MaskGetMaskBlank(TestEdit.EditMask).ToString();
            Blanks.Text = Elrevia.Vcl.Units.SysUtils.Format("%s", new object[] { blank });
            FUpdating = false;
        }

        /// <summary>
        /// Sample lines are "name | sample | mask": the name goes in the left half, the sample
        /// formatted by its mask on the right, divided by a line.
        /// </summary>
        public void ListDrawItem(TWinControl Control, int Index, Elrevia.Vcl.Types.TRect Rect, Elrevia.Vcl.Windows.TOwnerDrawState State)
        {
            if (Index < ListBox1.Items.Count)
            {
                int pos;
                TCanvas canvas = ListBox1.Canvas;
                int right;
                Elrevia.Vcl.Types.TRect r;
                int options = (int)(Elrevia.Vcl.Windows.Unit.ETO_OPAQUE | Elrevia.Vcl.Windows.Unit.ETO_CLIPPED);
                string text = ListBox1.Items.get_Strings(Index);
                pos = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", text);
                if (pos != 0)
                {
                    r = Rect;
                    right = r.Right;
                    r.Right = r.Right / 2;
                    Elrevia.Vcl.Windows.Unit.ExtTextOut(canvas.Handle, r.Left + 1, r.Top + 1, (uint)options, ref r, text.Substring(0, pos - 1), pos - 1, null);
                    canvas.MoveTo(r.Right, r.Top);
                    canvas.LineTo(r.Right, r.Bottom);
                    // AnsiPos is 1-based; skip the bar and the space after it.
                    text = CopyStr(text, pos + 2, (text?.Length ?? 0) - pos - 2);
                    pos = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", text);
                    if (pos != 0)
                    {
                        text = text.Substring(0, pos - 2);
                        string maskValue = GetListMaskValue(Index);
                        if ((maskValue?.Length ?? 0) > 2)
                        {
                            StringBuilder buffer = new StringBuilder(maskValue);
                            // Third character from the end is the save-literals flag of the
                            // "mask;save;blank" form; forced to '0' before formatting the sample.
                            buffer[maskValue.Length - 3] = '0';
                            maskValue = buffer.ToString();
                        }
                        maskValue = Elrevia.Vcl.MaskUtils.Unit.FormatMaskText(maskValue, text);
                        r.Left = r.Right + 1;
                        r.Right = right;
                        Elrevia.Vcl.Windows.Unit.ExtTextOut(canvas.Handle, r.Left + 1, r.Top + 1, (uint)options, ref r, maskValue, maskValue?.Length ?? 0, null);
                    }
                }
            }
        }

        public void ListBoxSelect(object Sender)
        {
            if (ListBox1.ItemIndex >= 0)
                InputMask.Text = GetListMaskValue(ListBox1.ItemIndex);
        }

        public void FormCreate(object Sender)
        {
            HelpContext = (THelpContext)26040;
        }

        public void MasksClick(object Sender)
        {
            OpenDialog1.HelpContext = (THelpContext)26060;
            if (OpenDialog1.Execute())
                LoadMaskFile(OpenDialog1.FileName);
        }

        public void HelpButtonClick(object Sender)
        {
            Elrevia.Vcl.Forms.Unit.Application.HelpCommand(Elrevia.Vcl.Windows.Unit.HELP_CONTEXT, (int)HelpContext);
        }

        /// <summary>
        /// Rebuilds the mask as "mask;save;blank" from the checkbox and the Blanks box, dropping
        /// any existing option fields; e.g. "000;1;_" with save off and blank '*' becomes
        /// "000;0;*".
        /// </summary>
        internal string AddMaskOptions(string Value)
        {
            int separator;
            char blank, save;
            string result = Value;
            if (result?.Length > 0)
            {
                blank = Elrevia.Vcl.MaskUtils.Unit.MaskGetMaskBlank(Value);
                save = '1';
                string blanks = Blanks.Text;
                if (blanks?.Length > 0)
                    blank = Blanks.Text[0];
                if (!SaveMaskCheck.get_Checked())
                    save = Elrevia.Vcl.MaskUtils.Unit.MaskNoSave;
                separator = Elrevia.Vcl.MaskUtils.Unit.MaskGetFldSeparator(result);
                if (separator > 0)
                {
                    int length = separator - 1;
                    if (result == null)
                        result = string.Empty;
                    if (length > result.Length)
                        result = result.PadRight(length);
                    else
                        result = result.Substring(0, length);
                }
                result = result + Elrevia.Vcl.MaskUtils.Unit.MaskFieldSeparator + save + Elrevia.Vcl.MaskUtils.Unit.MaskFieldSeparator + blank;
            }
            return result;
        }

        internal void LoadMaskFile(string FileName)
        {
            if (FileName?.Length > 0 && Elrevia.Vcl.Units.SysUtils.FileExists(FileName))
            {
                TStringList lines = new TStringList();
                try
                {
                    lines.LoadFromFile(FileName);
                    int i = 0;
                    // Blank lines are removed; a non-blank line without a mask aborts the load
                    // with nothing changed. The last line is not checked.
                    while (i < lines.Count - 1)
                    {
                        string line = lines.get_Strings(i);
                        if ((line?.Length ?? 0) == 0)
                            lines.Delete(i);
                        else
                        {
                            if (GetMaskValue(lines.get_Strings(i)) == "")
                                throw new EInvalidOperation(Elrevia.Vcl.Design.DsnConst.Unit.SInvalidSampleMask);
                            i++;
                        }
                        if (i >= lines.Count)
                        {
                            break;
                        }
                    }
                    ListBox1.Items = lines;
                }
                finally
                {
                    lines.Free();
                }
            }
        }

        protected internal string GetListMaskValue(int Index)
        {
            if (Index >= 0)
                return GetMaskValue(ListBox1.Items.get_Strings(Index));
            else
                return "";
        }

        /// <summary>
        /// Returns the text after the second '|', skipping one space after it, or "" if there are
        /// fewer than two bars; e.g. "Zip | 12345 | 00000" gives "00000".
        /// </summary>
        protected internal string GetMaskValue(string Value)
        {
            int pos;
            string result = "";
            pos = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", Value);
            if (pos != 0)
            {
                result = Value;
                result = result.Substring(pos + 1 - 1, (result?.Length ?? 0) - pos);
                pos = Elrevia.Vcl.Units.SysUtils.AnsiPos("|", result);
                if (pos == 0)
                    result = "";
                else
                {
                    if (result[pos + 1 - 1] == ' ')
                        pos++;
                    result = result.Substring(pos + 1 - 1, (result?.Length ?? 0) - pos);
                }
            }
            return result;
        }

        protected override void Loaded()
        {
            base.Loaded();
        }

        /// <summary>
        /// Delphi-style Copy with 1-based Index; out-of-range arguments give "" or a clipped
        /// substring instead of throwing.
        /// </summary>
        private static string CopyStr(string S, int Index, int Count)
        {
            if (S == null)
                return "";
            int start = System.Math.Max(Index, 1) - 1;
            if (start >= S.Length || Count <= 0)
                return "";
            return S.Substring(start, System.Math.Min(Count, S.Length - start));
        }

        static TMaskForm()
        {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(Unit).TypeHandle);
        }

        public TMaskForm(System.ComponentModel.Component AOwner)
            :
            base(AOwner)
        {
        }

        public TMaskForm(System.ComponentModel.Component AOwner, [System.Runtime.InteropServices.DefaultParameterValue(0)] int Dummy,
            [System.Runtime.InteropServices.DefaultParameterValue((Elrevia.Vcl.Forms.va)0)] Elrevia.Vcl.Forms.va c)
            :
            base(AOwner, Dummy, c)
        {
        }
    }
}

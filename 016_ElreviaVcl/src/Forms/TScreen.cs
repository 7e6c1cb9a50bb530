using System.Collections.Generic;
using System.ComponentModel;
using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.Forms
{
    public partial class Unit
    {
        /// <summary>The program's screen object: the forms that exist.</summary>
        public static TScreen Screen;
    }

    /// <summary>
    /// The screen: every form, in the order they were made, while they exist. Only the members
    /// that callers use are written.
    /// </summary>
    public partial class TScreen : Component
    {
        internal List<TCustomForm> FCustomForms = new List<TCustomForm>();
        internal List<TForm> FForms = new List<TForm>();

        public TScreen(Component AOwner)
        {
            TComponentHelper.Create(this, AOwner);
            Elrevia.Vcl.Classes.Unit.AddDataModule = AddDataModule;
            Elrevia.Vcl.Classes.Unit.RemoveDataModule = RemoveDataModule;
        }

        public int CustomFormCount { get { return FCustomForms.Count; } }

        public TCustomForm get_CustomForms(int Index)
        {
            return FCustomForms[Index];
        }

        public int FormCount { get { return FForms.Count; } }

        public TForm get_Forms(int Index)
        {
            return FForms[Index];
        }

        internal void AddForm(TCustomForm AForm)
        {
            FCustomForms.Add(AForm);
            if (AForm is TForm)
                FForms.Add((TForm)AForm);
        }

        internal void RemoveForm(TCustomForm AForm)
        {
            FCustomForms.Remove(AForm);
            if (AForm is TForm)
                FForms.Remove((TForm)AForm);
        }
    }
}

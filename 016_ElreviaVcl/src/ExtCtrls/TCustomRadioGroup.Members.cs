using Elrevia.Vcl.Classes;

namespace Elrevia.Vcl.ExtCtrls
{
    /// <summary>Picks the constructor that makes one of a radio group's own buttons.</summary>
    public enum TGroupButtonCreateKind : byte { gbGroupButton }

    /// <summary>The radio group's state under the names its members use (no file declared them).</summary>
    public partial class TCustomRadioGroup
    {
        /// <summary>The group's buttons, one per item.</summary>
        internal TList axb;
        /// <summary>The items, one caption per button.</summary>
        internal TStrings axc;
        /// <summary>The checked button's index, -1 for none.</summary>
        internal int axd;
        /// <summary>The number of columns (1 to 16).</summary>
        internal int axe;
        /// <summary>True while the group is read from a form file.</summary>
        internal bool axf;
        /// <summary>True while UpdateButtons checks a button itself, which is no click.</summary>
        internal bool axg;

        /// <summary>The buttons list under the name the buttons use.</summary>
        internal TList FButtons { get { return axb; } }
    }

    internal partial class TGroupButton
    {
        /// <summary>True while a click notification is handled.</summary>
        internal bool FInClick;

        protected internal partial class TGroupButtonMeta
        {
            public static new TGroupButtonMeta Instance;
        }
    }
}

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace Elrevia.Vcl.Forms
{
    /// <summary>
    /// The reserved argument of a form's CreateNew constructor, as the dock and active forms
    /// name it (they pass 0 or hand on what they got, 087's editors None); it carries no value.
    /// </summary>
    public enum va
    {
        None
    }

    public partial class TCustomForm
    {
        /// <summary>
        /// CreateNew: a form made without a form file (none is read here in any case); Dummy and
        /// the reserved argument only tell this constructor apart.
        /// </summary>
        public TCustomForm(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Reserved) : this(AOwner)
        {
        }

        public partial class go
        {
            /// <summary>Makes a form of this class by CreateNew.</summary>
            public virtual object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Reserved)
            {
                return new TCustomForm(AOwner, Dummy, Reserved);
            }
        }
    }
}

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using Elrevia.Delphi;

namespace Elrevia.Vcl.Forms
{
    public partial class TForm
    {
        /// <summary>
        /// The form class reference as 084's dialogs name it: TForm's own (gn), with its two create
        /// calls under the names the dialogs override, and TForm's reference as InstanceClass.
        /// </summary>
        [CLSCompliant(false), ComVisible(false)]
        public class FormClassInfo : gn
        {
            public static ClassReference InstanceClass = cln;

            public virtual object CreateInstance(Component AOwner)
            {
                return new TForm(AOwner);
            }

            public virtual object CreateInstanceWithOptions(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Flags)
            {
                return new TForm(AOwner, Dummy, Flags);
            }

            public override object __n44d8890f883820620ec58307(Component AOwner)
            {
                return CreateInstance(AOwner);
            }

            public override object CreateNew(Component AOwner, [DefaultParameterValue(0)] int Dummy, [In, DefaultParameterValue((va)0)] va Reserved)
            {
                return CreateInstanceWithOptions(AOwner, Dummy, Reserved);
            }
        }
    }
}

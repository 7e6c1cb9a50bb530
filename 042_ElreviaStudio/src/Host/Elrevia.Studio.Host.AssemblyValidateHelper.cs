/*
 * Exposes two static fields through instance properties. The class derives from
 * MarshalByRefObject, so calls made through a proxy from another application domain run in the
 * domain that created the object, and they read and write that domain's statics.
 */
using System;

namespace Elrevia.Studio.Host
{
	public class AssemblyValidateHelper : MarshalByRefObject
	{
        public static bool doValidate;
        public static string validationErrorMessage;

        public bool DoValidateProp
        {
            get
            {
                return AssemblyValidateHelper.doValidate;
            }
            set
            {
                AssemblyValidateHelper.doValidate = value;
            }
        }

        public string ValidationErrorMessageProp
        {
            get
            {
                return AssemblyValidateHelper.validationErrorMessage;
            }
            set
            {
                AssemblyValidateHelper.validationErrorMessage = value;
            }
        }
	}
}

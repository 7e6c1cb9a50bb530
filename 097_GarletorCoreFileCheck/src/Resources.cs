using System.Globalization;
using System.Resources;

namespace Garletor.Core.FileCheck
{
    /// <summary>
    /// The strings of Resources.resx: the messages of the exceptions, one under each CheckCode
    /// name, and the certificates that signed the licensing library. The certificates are not
    /// shipped (see README), so both are null.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager _resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("Garletor.Core.FileCheck.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string GeneralExceptionPrefix
        {
            get { return ResourceManager.GetString("GeneralExceptionPrefix", Culture); }
        }

        internal static string OnlyUnlockKey
        {
            get { return ResourceManager.GetString("OnlyUnlockKey", Culture); }
        }

        internal static string OnlyInternetActivation
        {
            get { return ResourceManager.GetString("OnlyInternetActivation", Culture); }
        }

        internal static string NoExpirationDateAvailable
        {
            get { return ResourceManager.GetString("NoExpirationDateAvailable", Culture); }
        }

        internal static byte[] ValidationCert
        {
            get { return (byte[]) ResourceManager.GetObject("ValidationCert", Culture); }
        }

        internal static byte[] ValidationCert2011_2014
        {
            get { return (byte[]) ResourceManager.GetObject("ValidationCert2011_2014", Culture); }
        }
    }
}

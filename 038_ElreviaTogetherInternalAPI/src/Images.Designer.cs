namespace Elrevia.Together.InternalAPI
{
    using Elrevia.Together.InternalAPI.Util.Resources;
    using System.CodeDom.Compiler;
    using System.Diagnostics;
    using System.Drawing;

    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [DebuggerNonUserCode]
    internal class Images
    {
        private static System.Resources.ResourceManager resourceMan;
        private static System.Globalization.CultureInfo resourceCulture;

        internal Images()
        {
        }

        internal static System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    System.Resources.ResourceManager temp = new BetterResourceManager("Elrevia.Together.InternalAPI.Images", typeof(Images).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        internal static System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static Bitmap Image1
        {
            get
            {
                object obj = ResourceManager.GetObject("Image1", resourceCulture);
                return (Bitmap)(obj);
            }
        }

        internal static Bitmap manda
        {
            get
            {
                object obj = ResourceManager.GetObject("manda", resourceCulture);
                return (Bitmap)(obj);
            }
        }
    }
}

// The TopLevels unit's class reference's shared instance, which its static constructor sets.
namespace Elrevia.Vcl.Design.TopLevels
{
    internal partial class TFindTopComponentData
    {
        protected internal partial class MetaClass
        {
            public static MetaClass Instance;
        }
    }
}

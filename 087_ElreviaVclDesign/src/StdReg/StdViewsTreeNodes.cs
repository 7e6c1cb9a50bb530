using Elrevia.Vcl.Design;
using Elrevia.Vcl.Design.DesignIntf;
using Elrevia.Vcl.Design.DesignEditors;
using Elrevia.Vcl.Design.TreeIntf;
using Elrevia.Vcl.Design.TvDsgn;

namespace Elrevia.Vcl.Design.StdReg
{
    /// <summary>
    /// TMenuSprig
    /// </summary>
    internal class TMenuSprig : TComponentSprig
    {
    }

    /// <summary>
    /// TMenuItemSprig
    /// </summary>
    internal class TMenuItemSprig : TComponentSprig
    {
    }

    /// <summary>
    /// TCustomActionListSprig
    /// </summary>
    internal class TCustomActionListSprig : TComponentSprig
    {
    }

    /// <summary>
    /// TContainedActionSprig
    /// </summary>
    internal class TContainedActionSprig : TComponentSprig
    {
    }

    /// <summary>
    /// TActionCategorySprig
    /// </summary>
    internal class TActionCategorySprig : TTransientCollectionSprig
    {
    }

}

/*
 * Makes a captioned tab dock tree the process default by writing the Controls unit's
 * DefaultDockTreeClass from Initialize, and defines a resource string key. The static constructor
 * first runs the static constructors of its dependencies, including CaptionedDockTree, which
 * writes the same field. Because that runs before Initialize here, this unit's value is written
 * over the earlier one.
 */
namespace Elrevia.Vcl.DockTabSet {
    using Elrevia.Delphi;
    using System.Runtime.CompilerServices;
    using Elrevia.Vcl.SysUtils;
    using Elrevia.Vcl.Types;
    using Elrevia.Vcl.Classes;
    using Elrevia.Vcl.Graphics;
    using Elrevia.Vcl.Controls;
    using Elrevia.Vcl.CaptionedDockTree;
    using Elrevia.Vcl.Forms;
    using Elrevia.Vcl.GraphUtil;
    using Elrevia.Vcl.Tabs;
    using Elrevia.Vcl.Messages;
    using Elrevia.Vcl.Windows;
    using Elrevia.Vcl.ComCtrls;
    using Elrevia.Vcl.Variants;
    using Elrevia.Vcl.ImgList;
    using Elrevia.Vcl.ExtCtrls;
    using Elrevia.Vcl.Contnrs;
    using Elrevia.Vcl.Themes;
    
    
    public partial class Unit {
        
        /// <summary>
        /// The constant is a lookup key made of the namespace and the name, joined by a colon. The
        /// attribute marks it as a resource key rather than as the text itself.
        /// </summary>
        [TResourceKeyString()]
        public const string sOnlyWinControls = "Elrevia.Vcl.DockTabSet:sOnlyWinControls";
        
        static Unit() {
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Delphi.Units.System).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Windows.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SysUtils).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Classes.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Controls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Tabs.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Messages.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Types.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ExtCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Contnrs.Unit).TypeHandle);
            // This call must stay ahead of Initialize. CaptionedDockTree's Initialize also sets
            // DefaultDockTreeClass, and running it first is what lets the assignment below take
            // effect.
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.CaptionedDockTree.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Graphics.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Variants.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ImgList.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.ComCtrls.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Forms.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.GraphUtil.Unit).TypeHandle);
            RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Themes.Unit).TypeHandle);
            Initialize();
        }
        
        public static void Initialize() {
            // Overwrites the value that CaptionedDockTree stored during its own start-up.
            Elrevia.Vcl.Controls.Unit.DefaultDockTreeClass = TCaptionedTabDockTree.um.cze;
        }
    }
}

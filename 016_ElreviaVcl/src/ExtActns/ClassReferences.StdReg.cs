// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.ExtActns
{
    partial class TBrowseURL
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n1c66a1abf1ff682c86235661 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n1c66a1abf1ff682c86235661 Instance = new __n1c66a1abf1ff682c86235661();
            public __n1c66a1abf1ff682c86235661() { FInstanceTypeHandle = typeof(TBrowseURL).TypeHandle; }
        }
    }
    partial class TDownLoadURL
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n4c54f0c4542f19a23b683fa4 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n4c54f0c4542f19a23b683fa4 Instance = new __n4c54f0c4542f19a23b683fa4();
            public __n4c54f0c4542f19a23b683fa4() { FInstanceTypeHandle = typeof(TDownLoadURL).TypeHandle; }
        }
    }
    partial class TFileRun
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n7474135c5155d920881ba32a : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n7474135c5155d920881ba32a Instance = new __n7474135c5155d920881ba32a();
            public __n7474135c5155d920881ba32a() { FInstanceTypeHandle = typeof(TFileRun).TypeHandle; }
        }
    }
    partial class TListControlClearSelection
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n5822da5ad57c697064f76fe8 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n5822da5ad57c697064f76fe8 Instance = new __n5822da5ad57c697064f76fe8();
            public __n5822da5ad57c697064f76fe8() { FInstanceTypeHandle = typeof(TListControlClearSelection).TypeHandle; }
        }
    }
    partial class TListControlCopySelection
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __na902b00cdf92e9b331596fd9 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __na902b00cdf92e9b331596fd9 Instance = new __na902b00cdf92e9b331596fd9();
            public __na902b00cdf92e9b331596fd9() { FInstanceTypeHandle = typeof(TListControlCopySelection).TypeHandle; }
        }
    }
    partial class TListControlDeleteSelection
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n634fa933309919ee50234858 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n634fa933309919ee50234858 Instance = new __n634fa933309919ee50234858();
            public __n634fa933309919ee50234858() { FInstanceTypeHandle = typeof(TListControlDeleteSelection).TypeHandle; }
        }
    }
    partial class TListControlMoveSelection
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n35c8f3b5fb5adffff4cb2377 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n35c8f3b5fb5adffff4cb2377 Instance = new __n35c8f3b5fb5adffff4cb2377();
            public __n35c8f3b5fb5adffff4cb2377() { FInstanceTypeHandle = typeof(TListControlMoveSelection).TypeHandle; }
        }
    }
    partial class TListControlSelectAll
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n6f738ee4271ff6863eea7d5f : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n6f738ee4271ff6863eea7d5f Instance = new __n6f738ee4271ff6863eea7d5f();
            public __n6f738ee4271ff6863eea7d5f() { FInstanceTypeHandle = typeof(TListControlSelectAll).TypeHandle; }
        }
    }
    partial class TNextTab
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n34c8f5d1bd9d53afb9a135ef : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n34c8f5d1bd9d53afb9a135ef Instance = new __n34c8f5d1bd9d53afb9a135ef();
            public __n34c8f5d1bd9d53afb9a135ef() { FInstanceTypeHandle = typeof(TNextTab).TypeHandle; }
        }
    }
    partial class TOpenPicture
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n620749af790258212562f38b : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n620749af790258212562f38b Instance = new __n620749af790258212562f38b();
            public __n620749af790258212562f38b() { FInstanceTypeHandle = typeof(TOpenPicture).TypeHandle; }
        }
    }
    partial class TPreviousTab
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n04cbd0b491fbcdb879d366b5 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n04cbd0b491fbcdb879d366b5 Instance = new __n04cbd0b491fbcdb879d366b5();
            public __n04cbd0b491fbcdb879d366b5() { FInstanceTypeHandle = typeof(TPreviousTab).TypeHandle; }
        }
    }
    partial class TRichEditAlignCenter
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n693125476e878369d76c83da : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n693125476e878369d76c83da Instance = new __n693125476e878369d76c83da();
            public __n693125476e878369d76c83da() { FInstanceTypeHandle = typeof(TRichEditAlignCenter).TypeHandle; }
        }
    }
    partial class TRichEditAlignLeft
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __na41a54b3d5b13043a1998f04 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __na41a54b3d5b13043a1998f04 Instance = new __na41a54b3d5b13043a1998f04();
            public __na41a54b3d5b13043a1998f04() { FInstanceTypeHandle = typeof(TRichEditAlignLeft).TypeHandle; }
        }
    }
    partial class TRichEditAlignRight
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n2a410d14aee8198c15b960b5 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n2a410d14aee8198c15b960b5 Instance = new __n2a410d14aee8198c15b960b5();
            public __n2a410d14aee8198c15b960b5() { FInstanceTypeHandle = typeof(TRichEditAlignRight).TypeHandle; }
        }
    }
    partial class TRichEditBold
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nc6a26f4f2f89520f11cd5240 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nc6a26f4f2f89520f11cd5240 Instance = new __nc6a26f4f2f89520f11cd5240();
            public __nc6a26f4f2f89520f11cd5240() { FInstanceTypeHandle = typeof(TRichEditBold).TypeHandle; }
        }
    }
    partial class TRichEditBullets
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n6f4ac6c1602b3f1ee67f2bf4 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n6f4ac6c1602b3f1ee67f2bf4 Instance = new __n6f4ac6c1602b3f1ee67f2bf4();
            public __n6f4ac6c1602b3f1ee67f2bf4() { FInstanceTypeHandle = typeof(TRichEditBullets).TypeHandle; }
        }
    }
    partial class TRichEditItalic
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ndabd6ba72fc2a6140677bdb8 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __ndabd6ba72fc2a6140677bdb8 Instance = new __ndabd6ba72fc2a6140677bdb8();
            public __ndabd6ba72fc2a6140677bdb8() { FInstanceTypeHandle = typeof(TRichEditItalic).TypeHandle; }
        }
    }
    partial class TRichEditStrikeOut
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n42dae85b3dc00c0c793f904e : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n42dae85b3dc00c0c793f904e Instance = new __n42dae85b3dc00c0c793f904e();
            public __n42dae85b3dc00c0c793f904e() { FInstanceTypeHandle = typeof(TRichEditStrikeOut).TypeHandle; }
        }
    }
    partial class TRichEditUnderline
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n9d4d2c14dc2d44ebe24fa815 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n9d4d2c14dc2d44ebe24fa815 Instance = new __n9d4d2c14dc2d44ebe24fa815();
            public __n9d4d2c14dc2d44ebe24fa815() { FInstanceTypeHandle = typeof(TRichEditUnderline).TypeHandle; }
        }
    }
    partial class TSavePicture
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n8167a623d88a32dcbc836230 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n8167a623d88a32dcbc836230 Instance = new __n8167a623d88a32dcbc836230();
            public __n8167a623d88a32dcbc836230() { FInstanceTypeHandle = typeof(TSavePicture).TypeHandle; }
        }
    }
    partial class TSendMail
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne1baf911287af101576fb975 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __ne1baf911287af101576fb975 Instance = new __ne1baf911287af101576fb975();
            public __ne1baf911287af101576fb975() { FInstanceTypeHandle = typeof(TSendMail).TypeHandle; }
        }
    }
}

// Class references under the hashed names that 087's standard page registration
// (StdReg.Unit.Register) takes, of classes whose files hold none (no file declared them).
namespace Elrevia.Vcl.StdActns
{
    partial class TBrowseForFolder
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nf0c4150b680fa14882a82571 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nf0c4150b680fa14882a82571 Instance = new __nf0c4150b680fa14882a82571();
            public __nf0c4150b680fa14882a82571() { FInstanceTypeHandle = typeof(TBrowseForFolder).TypeHandle; }
        }
    }
    partial class TColorSelect
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nc7573b740537576e2d4470ce : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nc7573b740537576e2d4470ce Instance = new __nc7573b740537576e2d4470ce();
            public __nc7573b740537576e2d4470ce() { FInstanceTypeHandle = typeof(TColorSelect).TypeHandle; }
        }
    }
    partial class TFileExit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n4234c290fd28388f64c89e55 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n4234c290fd28388f64c89e55 Instance = new __n4234c290fd28388f64c89e55();
            public __n4234c290fd28388f64c89e55() { FInstanceTypeHandle = typeof(TFileExit).TypeHandle; }
        }
    }
    partial class TFileOpen
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n41eb68c643845c0125ab3387 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n41eb68c643845c0125ab3387 Instance = new __n41eb68c643845c0125ab3387();
            public __n41eb68c643845c0125ab3387() { FInstanceTypeHandle = typeof(TFileOpen).TypeHandle; }
        }
    }
    partial class TFileOpenWith
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nd80497fdc2e3c916f07b2335 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nd80497fdc2e3c916f07b2335 Instance = new __nd80497fdc2e3c916f07b2335();
            public __nd80497fdc2e3c916f07b2335() { FInstanceTypeHandle = typeof(TFileOpenWith).TypeHandle; }
        }
    }
    partial class TFilePageSetup
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n3a5a69a451bd862672784148 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n3a5a69a451bd862672784148 Instance = new __n3a5a69a451bd862672784148();
            public __n3a5a69a451bd862672784148() { FInstanceTypeHandle = typeof(TFilePageSetup).TypeHandle; }
        }
    }
    partial class TFilePrintSetup
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n223f639a36a970c49a75ef82 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n223f639a36a970c49a75ef82 Instance = new __n223f639a36a970c49a75ef82();
            public __n223f639a36a970c49a75ef82() { FInstanceTypeHandle = typeof(TFilePrintSetup).TypeHandle; }
        }
    }
    partial class TFileSaveAs
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n46064b46801bca52d73068e4 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n46064b46801bca52d73068e4 Instance = new __n46064b46801bca52d73068e4();
            public __n46064b46801bca52d73068e4() { FInstanceTypeHandle = typeof(TFileSaveAs).TypeHandle; }
        }
    }
    partial class TFontEdit
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n2ec08409e87727bca6f3f39a : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n2ec08409e87727bca6f3f39a Instance = new __n2ec08409e87727bca6f3f39a();
            public __n2ec08409e87727bca6f3f39a() { FInstanceTypeHandle = typeof(TFontEdit).TypeHandle; }
        }
    }
    partial class THelpContents
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n4af1c7bc62dd3508a9a486ce : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n4af1c7bc62dd3508a9a486ce Instance = new __n4af1c7bc62dd3508a9a486ce();
            public __n4af1c7bc62dd3508a9a486ce() { FInstanceTypeHandle = typeof(THelpContents).TypeHandle; }
        }
    }
    partial class THelpContextAction
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n7255291cadcb6b82aee93a98 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n7255291cadcb6b82aee93a98 Instance = new __n7255291cadcb6b82aee93a98();
            public __n7255291cadcb6b82aee93a98() { FInstanceTypeHandle = typeof(THelpContextAction).TypeHandle; }
        }
    }
    partial class THelpOnHelp
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne7c57c666cf74164fc35029e : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __ne7c57c666cf74164fc35029e Instance = new __ne7c57c666cf74164fc35029e();
            public __ne7c57c666cf74164fc35029e() { FInstanceTypeHandle = typeof(THelpOnHelp).TypeHandle; }
        }
    }
    partial class THelpTopicSearch
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne434779e6612cdf37d67a8e9 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __ne434779e6612cdf37d67a8e9 Instance = new __ne434779e6612cdf37d67a8e9();
            public __ne434779e6612cdf37d67a8e9() { FInstanceTypeHandle = typeof(THelpTopicSearch).TypeHandle; }
        }
    }
    partial class TPrintDlg
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __na00e1288dbf70405a21581c7 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __na00e1288dbf70405a21581c7 Instance = new __na00e1288dbf70405a21581c7();
            public __na00e1288dbf70405a21581c7() { FInstanceTypeHandle = typeof(TPrintDlg).TypeHandle; }
        }
    }
    partial class TSearchFind
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nffb861439a1bc417e0e06880 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nffb861439a1bc417e0e06880 Instance = new __nffb861439a1bc417e0e06880();
            public __nffb861439a1bc417e0e06880() { FInstanceTypeHandle = typeof(TSearchFind).TypeHandle; }
        }
    }
    partial class TSearchFindFirst
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nf80b94219d2345ad9a9bf0b3 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nf80b94219d2345ad9a9bf0b3 Instance = new __nf80b94219d2345ad9a9bf0b3();
            public __nf80b94219d2345ad9a9bf0b3() { FInstanceTypeHandle = typeof(TSearchFindFirst).TypeHandle; }
        }
    }
    partial class TSearchFindNext
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n0a7af5ac0fa0a4ea04da82fd : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n0a7af5ac0fa0a4ea04da82fd Instance = new __n0a7af5ac0fa0a4ea04da82fd();
            public __n0a7af5ac0fa0a4ea04da82fd() { FInstanceTypeHandle = typeof(TSearchFindNext).TypeHandle; }
        }
    }
    partial class TSearchReplace
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne963d8ee7cc486dc7892be96 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __ne963d8ee7cc486dc7892be96 Instance = new __ne963d8ee7cc486dc7892be96();
            public __ne963d8ee7cc486dc7892be96() { FInstanceTypeHandle = typeof(TSearchReplace).TypeHandle; }
        }
    }
    partial class TWindowArrange
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n2cd14190d19008dd85322deb : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n2cd14190d19008dd85322deb Instance = new __n2cd14190d19008dd85322deb();
            public __n2cd14190d19008dd85322deb() { FInstanceTypeHandle = typeof(TWindowArrange).TypeHandle; }
        }
    }
}
namespace Elrevia.Vcl.StdActns
{
    partial class TEditCopy
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n4455309047d5518b8bbc67b2 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n4455309047d5518b8bbc67b2 Instance = new __n4455309047d5518b8bbc67b2();
            public __n4455309047d5518b8bbc67b2() { FInstanceTypeHandle = typeof(TEditCopy).TypeHandle; }
        }
    }
    partial class TEditCut
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n3b74a6ad83e7b73bc622e4a7 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n3b74a6ad83e7b73bc622e4a7 Instance = new __n3b74a6ad83e7b73bc622e4a7();
            public __n3b74a6ad83e7b73bc622e4a7() { FInstanceTypeHandle = typeof(TEditCut).TypeHandle; }
        }
    }
    partial class TEditDelete
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nd2c78440a74925b80edc3657 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nd2c78440a74925b80edc3657 Instance = new __nd2c78440a74925b80edc3657();
            public __nd2c78440a74925b80edc3657() { FInstanceTypeHandle = typeof(TEditDelete).TypeHandle; }
        }
    }
    partial class TEditPaste
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __nd9664d5b9edc88eb2260bbaa : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __nd9664d5b9edc88eb2260bbaa Instance = new __nd9664d5b9edc88eb2260bbaa();
            public __nd9664d5b9edc88eb2260bbaa() { FInstanceTypeHandle = typeof(TEditPaste).TypeHandle; }
        }
    }
    partial class TEditSelectAll
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n0e04de88a081163fc5ea44eb : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n0e04de88a081163fc5ea44eb Instance = new __n0e04de88a081163fc5ea44eb();
            public __n0e04de88a081163fc5ea44eb() { FInstanceTypeHandle = typeof(TEditSelectAll).TypeHandle; }
        }
    }
    partial class TEditUndo
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __na9bf081ecc302e44ff73d721 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __na9bf081ecc302e44ff73d721 Instance = new __na9bf081ecc302e44ff73d721();
            public __na9bf081ecc302e44ff73d721() { FInstanceTypeHandle = typeof(TEditUndo).TypeHandle; }
        }
    }
    partial class TWindowCascade
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n471a0d8d53568309e9e60761 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n471a0d8d53568309e9e60761 Instance = new __n471a0d8d53568309e9e60761();
            public __n471a0d8d53568309e9e60761() { FInstanceTypeHandle = typeof(TWindowCascade).TypeHandle; }
        }
    }
    partial class TWindowClose
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n0c32039cccac786ce616bf9b : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n0c32039cccac786ce616bf9b Instance = new __n0c32039cccac786ce616bf9b();
            public __n0c32039cccac786ce616bf9b() { FInstanceTypeHandle = typeof(TWindowClose).TypeHandle; }
        }
    }
    partial class TWindowMinimizeAll
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n0841797bbe5bd045bab29c5a : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n0841797bbe5bd045bab29c5a Instance = new __n0841797bbe5bd045bab29c5a();
            public __n0841797bbe5bd045bab29c5a() { FInstanceTypeHandle = typeof(TWindowMinimizeAll).TypeHandle; }
        }
    }
    partial class TWindowTileHorizontal
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __ne3d6c47fc208754f9fee4759 : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __ne3d6c47fc208754f9fee4759 Instance = new __ne3d6c47fc208754f9fee4759();
            public __ne3d6c47fc208754f9fee4759() { FInstanceTypeHandle = typeof(TWindowTileHorizontal).TypeHandle; }
        }
    }
    partial class TWindowTileVertical
    {
        [System.CLSCompliant(false), System.Runtime.InteropServices.ComVisible(false)]
        public class __n26f7346126dbed567a5240eb : Elrevia.Vcl.ActnList.TContainedAction.gi
        {
            public static readonly __n26f7346126dbed567a5240eb Instance = new __n26f7346126dbed567a5240eb();
            public __n26f7346126dbed567a5240eb() { FInstanceTypeHandle = typeof(TWindowTileVertical).TypeHandle; }
        }
    }
}

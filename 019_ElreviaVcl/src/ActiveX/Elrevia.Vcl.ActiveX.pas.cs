/*
 * Declares two COM interfaces for managed code: a sink that a native object calls to report data,
 * view, rename, save and close events, and a component-category query interface. The query methods
 * return their HRESULT as an int instead of throwing.
 */
using System;
using System.Runtime.InteropServices;
using Elrevia.Delphi;
using Elrevia.Vcl.Windows;

namespace Elrevia.Vcl.ActiveX
{
    #region AdviseSink
    // AdviseSink
    [Guid("0000010F-0000-0000-C000-000000000046"), 
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown), 
        ComImport]
    public interface IAdviseSink
    {
        /// <summary>
        /// With PreserveSig and a void return, these notifications hand no status back to the
        /// object that calls them, so an implementation cannot signal a failure through them.
        /// </summary>
        [PreserveSig]
        void OnDataChange([In] ref tagFORMATETC formatetc, [In] ref tagSTGMEDIUM stgmed);

        [PreserveSig]
        void OnViewChange(int dwAspect, int lindex);

        [PreserveSig]
        void OnRename([In] UCOMIMoniker mk);

        [PreserveSig]
        void OnSave();

        [PreserveSig]
        void OnClose();
    }
    #endregion


    #region CatInformation
    // ICatInformation
    [ComImport, Guid("0002E013-0000-0000-C000-000000000046"), 
        InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface ICatInformation
    {
        // ICatInformation
        [PreserveSig]
        [return: HRESULT]
        int EnumCategories(uint lcid, out IEnumCATEGORYINFO ppenumCategoryInfo);

        [PreserveSig]
        [return: HRESULT]
        int GetCategoryDesc([MarshalAs(UnmanagedType.LPStruct)] Guid rcatid, uint lcid, [MarshalAs(UnmanagedType.LPWStr)] out string pszDesc);

        [PreserveSig]
        [return: HRESULT]
        int EnumClassesOfCategories(uint cImplemented, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatidImpl, uint cRequired, System.IntPtr rgcatidReq, out IEnumGUID ppenumClsid);

        /// <summary>
        /// Each count argument must match the length of the array that follows it. Here rgcatidReq
        /// is a params array, while EnumClassesOfCategories takes its required list as a raw
        /// pointer so that IntPtr.Zero can be passed.
        /// </summary>
        [PreserveSig]
        [return: HRESULT]
        int IsClassOfCategories([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, uint cImplemented, [In, MarshalAs(UnmanagedType.LPArray)] Guid[] rgcatidImpl, uint cRequired, [In, MarshalAs(UnmanagedType.LPArray)] params Guid[] rgcatidReq);

        [PreserveSig]
        [return: HRESULT]
        int EnumImplCategoriesOfClass([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, out IEnumGUID ppenumCatid);

        [PreserveSig]
        [return: HRESULT]
        int EnumReqCategoriesOfClass([MarshalAs(UnmanagedType.LPStruct)] Guid rclsid, out IEnumGUID ppenumCatid);
    }
    #endregion
}

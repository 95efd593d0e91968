using System;
using System.Runtime.InteropServices;

namespace mshtml
{
    /// <summary>
    /// Embedded interop type: the GUID must match the COM interface exactly, and members are
    /// bound by vtable slot, so unused slots are reserved by gap entries.
    /// </summary>
    [ComImport]
    [Guid("332C4425-26CB-11D0-B483-00C04FD90119")]
    [TypeIdentifier]
    public interface IHTMLDocument2 : IHTMLDocument
    {
        void _VtblGap1_14();
        IHTMLSelectionObject selection { [DispId(1017)][return: MarshalAs(UnmanagedType.Interface)] get; }
        void _VtblGap2_40();
        [DispId(1057)]
        void close();
    }

    [ComImport]
    [TypeIdentifier]
    [Guid("626FC520-A41E-11CF-A731-00A0C9082637")]
    public interface IHTMLDocument
    {
    }

    [ComImport]
    [TypeIdentifier]
    [Guid("3050F25A-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLSelectionObject
    {
        /// <summary>
        /// Returns IDispatch; callers cast the result to IHTMLTxtRange to read or set text.
        /// </summary>
        [DispId(1001)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        object createRange();
    }

    [ComImport]
    [TypeIdentifier]
    [Guid("3050F220-98B5-11CF-BB82-00AA00BDCE0B")]
    public interface IHTMLTxtRange
    {
        void _VtblGap1_1();
        string text { [DispId(1004)][param: In][param: MarshalAs(UnmanagedType.BStr)] set; [DispId(1004)][return: MarshalAs(UnmanagedType.BStr)] get; }
    }
}

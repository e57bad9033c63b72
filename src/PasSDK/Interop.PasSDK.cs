/*
 * Declares a COM interface, imported by GUID, through which managed code calls an external
 * document-import component. Strings cross as BSTRs. Four of the six methods return a BSTR result,
 * while SetLicense and OpenDocumentFiles return nothing. ImportDocument and DefineDocumentHeader
 * take ref parameters, some marked optional, that the component may both read and overwrite.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace PasSDK
{
    /// <summary>
    /// The GUID must match the component's interface exactly; TypeIdentifier marks this as a local
    /// equivalent type that is matched to the real one by that GUID.
    /// </summary>
    [TypeIdentifier]
    [CompilerGenerated]
    [Guid("8C66865B-4444-4576-ADA2-E35D1A27C05B")]
    [ComImport]
    public interface _PastelPartnerSDK
    {
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [DispId(1610809382)]
        string DefineDocumentLine([MarshalAs(UnmanagedType.BStr)][In] string Data);

        [DispId(1610809384)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string SetDataPath([MarshalAs(UnmanagedType.BStr)][In] string DataPath);

        [DispId(1610809397)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string ImportDocument([Out][In] ref short DocumentType, [In][Optional][Out] ref short UserID);

        [DispId(1610809400)]
        [return: MarshalAs(UnmanagedType.BStr)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        string DefineDocumentHeader([MarshalAs(UnmanagedType.BStr)][In] string Data, [Out][Optional][In] ref bool AdditionalCostInvoice);

        /// <summary>
        /// Both strings are in/out BSTRs passed by reference, so the caller's licence and code
        /// variables may be replaced on return.
        /// </summary>
        [DispId(1610809410)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void SetLicense([MarshalAs(UnmanagedType.BStr)][Out][In] ref string Licensee, [MarshalAs(UnmanagedType.BStr)][Out][In] ref string pAuthCode);

        [DispId(1610809415)]
        [MethodImpl(MethodImplOptions.InternalCall, MethodCodeType = MethodCodeType.Runtime)]
        void OpenDocumentFiles();
    }
}

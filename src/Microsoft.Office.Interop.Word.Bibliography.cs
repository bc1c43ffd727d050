/*
 * The bibliography of a Word document: Sources gives the collection of citation sources stored
 * with the document, and BibliographyStyle reads or sets the name of the style that Word formats
 * citations and bibliographies with.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// ComImport means no .NET code implements this interface; instances come from Word, and
    /// casting a COM object to it queries that object for this GUID.
    /// </summary>
    [GuidAttribute("3834F60F-EE8C-455D-A441-D766675D6D3B")]
    [ComImportAttribute()]
    public interface Bibliography {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(103)]
        Sources Sources { [DispId(103)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.BStr)
        [DispId(105)]
        string BibliographyStyle { [DispId(105)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.BStr)] set; }
    }
}

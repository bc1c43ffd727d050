/*
 * Declares a COM-imported view of Word's application object with three read-only properties: the
 * version as a string, the active document and the current selection. The runtime supplies each
 * getter body, because each is marked as an internal call.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Casting a COM object to this interface makes the runtime query it for this GUID.
    /// </summary>
    [GuidAttribute("00020970-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface Application {
        
        // return: MarshalAsAttribute(UnmanagedType.BStr)
        [DispId(24)]
        string Version { [DispId(24)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(3)]
        Document ActiveDocument { [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(5)]
        Selection Selection { [DispId(5)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }
}

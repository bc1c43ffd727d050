/*
 * A footnote in a Word document; its Range covers the footnote's own text at the foot of the page,
 * not the reference mark in the body.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("0002093F-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface Footnote {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(4)]
        Range Range { [DispId(4)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }
}

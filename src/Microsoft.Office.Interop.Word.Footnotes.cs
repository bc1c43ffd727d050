/*
 * Footnote collection of a Word document or range, which can be enumerated with foreach.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    /// <summary>
    /// Add places a footnote reference at Range and returns the new footnote; Reference can give a
    /// custom mark and Text the note's text, both VARIANTs passed as Missing to skip them.
    /// </summary>
    [GuidAttribute("00020942-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Item")]
    public interface Footnotes : IEnumerable {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Footnote Add([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Range Range, [In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object Reference, [In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object Text);
    }
}

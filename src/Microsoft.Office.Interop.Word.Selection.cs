/*
 * The current selection or insertion point in a Word window: Text reads or replaces its text,
 * Start gives its start offset, Fields lists the fields inside it and Range returns it as a Range.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// DefaultMember makes Text the value that late-bound code reads when no member is named.
    /// </summary>
    [GuidAttribute("00020975-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Text")]
    public interface Selection {
        
        // return: MarshalAsAttribute(UnmanagedType.BStr)
        [DispId(0)]
        string Text { [DispId(0)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.BStr)] set; }
        
        /// <summary>
        /// Uses the same character offsets as Range.Start; for a bare insertion point this is where
        /// typed text or an inserted field would go, and setting it moves the selection's start.
        /// </summary>
        [DispId(3)]
        int Start { [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In()] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(64)]
        Fields Fields { [DispId(64)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(400)]
        Range Range { [DispId(400)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }
}

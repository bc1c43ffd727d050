/*
 * A Word paragraph; its Range spans the paragraph's text including the closing paragraph mark.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// DefaultMember lets late-bound callers read Range without naming it.
    /// </summary>
    [GuidAttribute("00020957-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Range")]
    public interface Paragraph {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(0)]
        Range Range { [DispId(0)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }
}

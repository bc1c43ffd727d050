/*
 * Paragraph collection of a Word range, enumerable with foreach; First returns the opening
 * paragraph, so First.Range gives the range of that paragraph alone.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    [GuidAttribute("00020958-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Item")]
    public interface Paragraphs : IEnumerable {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(3)]
        Paragraph First { [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
    }
}

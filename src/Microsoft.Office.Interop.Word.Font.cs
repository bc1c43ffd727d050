/*
 * Declares a COM-imported Word font interface with one property, Italic, an int that can be read
 * and set.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("00020952-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface Font {
        
        /// <summary>
        /// The setter's value is marshaled in only.
        /// </summary>
        [DispId(131)]
        int Italic { [DispId(131)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In()] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
    }
}

/*
 * Office ribbon control passed to ribbon callbacks; Id returns that control's id from the ribbon
 * XML, marshalled from a BSTR into a .NET string.
 */
namespace Microsoft.Office.Core {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("000C0395-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface IRibbonControl {
        
        // return: MarshalAsAttribute(UnmanagedType.BStr)
        [DispId(1)]
        string Id { [DispId(1)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; }
    }
}

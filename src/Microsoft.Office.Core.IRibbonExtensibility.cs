/*
 * Office calls GetCustomUI with a ribbon ID when it loads an add-in's ribbon, and the implementing
 * class returns that ribbon's XML markup as a BSTR-marshalled string.
 */
namespace Microsoft.Office.Core {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("000C0396-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface IRibbonExtensibility {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.BStr)]
        string GetCustomUI([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string RibbonID);
    }
}

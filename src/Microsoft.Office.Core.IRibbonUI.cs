/*
 * Office hands this ribbon object to the add-in; Invalidate makes Office query every callback of
 * the add-in's controls again.
 */
namespace Microsoft.Office.Core {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("000C03A7-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface IRibbonUI {
        
        [DispId(1)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Invalidate();
    }
}

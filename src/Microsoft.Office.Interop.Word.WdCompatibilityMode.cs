/*
 * Word compatibility mode numbers; only wdWord2007, value 12, is declared.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    
    
    public enum WdCompatibilityMode {
        
        wdWord2007 = 12,
    }
}

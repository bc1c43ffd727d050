/*
 * Word field type codes: an empty field is -1 and a citation is 96.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    
    
    public enum WdFieldType {
        
        wdFieldEmpty = -1,
        
        wdFieldCitation = 96,
    }
}

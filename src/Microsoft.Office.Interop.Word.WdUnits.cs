/*
 * Word unit codes; only wdCharacter, value 1, is declared.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    
    
    public enum WdUnits {
        
        wdCharacter = 1,
    }
}

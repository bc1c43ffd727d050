/*
 * Declares a COM-imported view of a Word document with read-only access to its footnotes, fields,
 * bibliography and compatibility mode. Each getter carries its dispatch ID and has a body supplied
 * by the runtime.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// Casting a COM object to this interface makes the runtime query it for this GUID.
    /// </summary>
    [GuidAttribute("0002096B-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    public interface Document {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(34)]
        Footnotes Footnotes { [DispId(34)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(19)]
        Fields Fields { [DispId(19)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(552)]
        Bibliography Bibliography { [DispId(552)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Compatibility mode comes back as a plain int with no marshaling attribute.
        /// WdCompatibilityMode holds the matching numbers, such as 12 for wdWord2007.
        /// </summary>
        [DispId(555)]
        int CompatibilityMode { [DispId(555)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
    }
}

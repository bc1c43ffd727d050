/*
 * A Word field in a document: Code and Result are ranges holding the field's instruction text and
 * its displayed output, Type reports which kind of field it is, and Delete removes it.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("0002092F-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Code")]
    public interface Field {
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(0)]
        Range Code { [DispId(0)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// WdFieldType is a Word enumeration, so comparing this value lets callers pick out one
        /// kind of field, such as citation fields, while walking a Fields collection.
        /// </summary>
        [DispId(1)]
        WdFieldType Type { [DispId(1)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(4)]
        Range Result { [DispId(4)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Removes the whole field, both its code and its result, from the document.
        /// </summary>
        [DispId(107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete();
    }
}

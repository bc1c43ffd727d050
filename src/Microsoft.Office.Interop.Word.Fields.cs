/*
 * Collection of Word fields in a range or selection: it can be enumerated with foreach, and Add
 * inserts a new field and returns it.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    [GuidAttribute("00020930-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Item")]
    public interface Fields : IEnumerable {
        
        /// <summary>
        /// DispId -4 is the standard COM enumerator id; the custom marshaler wraps Word's
        /// IEnumVARIANT as a .NET IEnumerator, so foreach yields objects that cast to Field.
        /// </summary>
        [DispId(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// Inserts a field at Range, replacing the range's text unless the range is collapsed;
        /// Type, Text and PreserveFormatting cross as VARIANTs, so callers pass Type.Missing for
        /// any they leave out.
        /// </summary>
        [DispId(105)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.Interface)]
        Field Add([In()] [MarshalAsAttribute(UnmanagedType.Interface)] Range Range, [In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object Type, [In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object Text, [In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object PreserveFormatting);
    }
}

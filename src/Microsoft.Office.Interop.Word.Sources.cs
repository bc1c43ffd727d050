/*
 * Collection of the bibliography sources in a document, enumerable with foreach; Add stores a new
 * source in it.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Collections;
    
    
    [GuidAttribute("FA02A26B-6550-45C5-B6F0-80E757CD3482")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Item")]
    public interface Sources : IEnumerable {
        
        /// <summary>
        /// DispId -4 is the COM new-enum id; the marshaler turns Word's enumerator into an
        /// IEnumerator whose items cast to Source.
        /// </summary>
        [DispId(-4)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        [return: MarshalAsAttribute(UnmanagedType.CustomMarshaler, MarshalType="System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, " +
            "CustomMarshalers, Version=2.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50" +
            "a3a")]
        new IEnumerator GetEnumerator();
        
        /// <summary>
        /// Data is the source written as XML in Word's bibliography schema and is passed across as
        /// a BSTR.
        /// </summary>
        [DispId(107)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Add([In()] [MarshalAsAttribute(UnmanagedType.BStr)] string Data);
    }
}

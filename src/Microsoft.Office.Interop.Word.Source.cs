/*
 * One bibliography source stored in a Word document: Tag identifies it, the Field indexer reads or
 * writes values by field name, Cited tells whether the document cites it, and Delete removes it.
 */
namespace Microsoft.Office.Interop.Word {
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    [GuidAttribute("4A6AE865-199D-4EA3-9F6B-125BD9C40EDF")]
    [ComImportAttribute()]
    public interface Source {
        
        // return: MarshalAsAttribute(UnmanagedType.BStr)
        [DispId(103)]
        string Tag { [DispId(103)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; }
        
        /// <summary>
        /// IndexerName makes this indexer compile to a property named Field, matching Word's COM
        /// member, so C# reads a value as source[name].
        /// </summary>
        [IndexerNameAttribute("Field")]
        [DispId(104)]
        string this [[In()] [MarshalAsAttribute(UnmanagedType.BStr)] string Name] { [DispId(104)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.BStr)] set; }
        
        [DispId(107)]
        bool Cited { [DispId(107)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; }
        
        /// <summary>
        /// Removes the source from the document's source list.
        /// </summary>
        [DispId(106)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        void Delete();
    }
}

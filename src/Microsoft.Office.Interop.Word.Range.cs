/*
 * A contiguous stretch of a Word document between two character positions. Text and FormattedText
 * read or replace its content, Start and End move its bounds, and MoveStart shifts the start by
 * units. Font, Paragraphs and Fields reach the formatting, paragraphs and fields inside it.
 */
namespace Microsoft.Office.Interop.Word {
    using System;
    using System.Reflection;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    
    
    /// <summary>
    /// DefaultMember Text means that late-bound reads of a range with no member name return its
    /// plain text.
    /// </summary>
    [GuidAttribute("0002095E-0000-0000-C000-000000000046")]
    [ComImportAttribute()]
    [DefaultMemberAttribute("Text")]
    public interface Range {
        
        // return: MarshalAsAttribute(UnmanagedType.BStr)
        [DispId(0)]
        string Text { [DispId(0)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.BStr)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.BStr)] set; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(2)]
        Range FormattedText { [DispId(2)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.Interface)] set; }
        
        /// <summary>
        /// Character offset where the range begins, counted from the start of its document story;
        /// Start equals End for a collapsed range such as an insertion point.
        /// </summary>
        [DispId(3)]
        int Start { [DispId(3)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In()] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        
        /// <summary>
        /// Offset just past the last character, so End minus Start is the length: Start 10 and End
        /// 15 span five characters.
        /// </summary>
        [DispId(4)]
        int End { [DispId(4)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] get; [param: In()] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] set; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(5)]
        Font Font { [DispId(5)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [param: In()] [param: MarshalAsAttribute(UnmanagedType.Interface)] set; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(59)]
        Paragraphs Paragraphs { [DispId(59)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        // return: MarshalAsAttribute(UnmanagedType.Interface)
        [DispId(64)]
        Fields Fields { [DispId(64)] [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)] [return: MarshalAsAttribute(UnmanagedType.Interface)] get; }
        
        /// <summary>
        /// Moves Start by Count units of the WdUnits kind passed in Unit and returns how many units
        /// it actually moved; a negative count extends the range backwards, and moving Start past
        /// End collapses the range.
        /// </summary>
        [DispId(110)]
        [MethodImplAttribute(MethodImplOptions.InternalCall, MethodCodeType=MethodCodeType.Runtime)]
        int MoveStart([In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object Unit, [In()] [Optional()] [MarshalAsAttribute(UnmanagedType.Struct)] ref object Count);
    }
}

// Stand-in for Microsoft Word: the document model that the add-in reaches through Word's object model
// (Application, Document, Range, Selection, Fields, Footnotes, Bibliography). Plain text stories,
// fields shown as their codes { CITATION kod }, live ranges as in Word.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Xml;
using Microsoft.Office.Interop.Word;

namespace Word
{
    public class WordApplication : Application
    {
        public WordApplication(WordDocument document)
        {
            Document = document;
        }

        public WordDocument Document { get; set; }
        /// <summary>
        /// This stub always reports the fixed value "16.0", whereas Word reports the version of the
        /// running installation.
        /// </summary>
        public string Version => "16.0";
        public Document ActiveDocument => Document;
        public Selection Selection => Document.Selection;
    }

    public class WordDocument : Document
    {
        public readonly Story Main = new Story();
        public readonly List<WordFootnote> FootnoteList = new List<WordFootnote>();
        public readonly WordBibliography Bib;
        public readonly WordSelection Selection;

        public WordDocument(int compatibilityMode)
        {
            CompatibilityMode = compatibilityMode;
            Bib = new WordBibliography(this);
            Selection = new WordSelection(new WordRange(Main, 0, 0));
        }

        public int CompatibilityMode { get; }
        public Fields Fields => new WordFields(Main, null);
        public Footnotes Footnotes => new WordFootnotes(this);
        public Bibliography Bibliography => Bib;

        public IEnumerable<Story> Stories => new[] { Main }.Concat(FootnoteList.Select(f => f.Story));
    }

    /// <summary>The text of the document or of a footnote, with its italic marks, fields and live ranges.</summary>
    public class Story
    {
        public readonly StringBuilder Text = new StringBuilder();
        public readonly List<bool> Italic = new List<bool>();
        public readonly List<WordField> FieldList = new List<WordField>();
        internal readonly List<WordRange> Ranges = new List<WordRange>();

        /// <summary>Replaces [start, end) with text; the target range then covers the new text, other ranges move as in Word.</summary>
        public void Replace(int start, int end, string text, WordRange target)
        {
            Text.Remove(start, end - start).Insert(start, text);
            Italic.RemoveRange(start, end - start);
            Italic.InsertRange(start, Enumerable.Repeat(false, text.Length));
            int delta = text.Length - (end - start);
            foreach (WordRange r in Ranges)
            {
                if (r == target)
                    continue;
                bool collapsed = r.start == r.end;
                r.start = Move(r.start, start, end, delta, true);
                r.end = Move(r.end, start, end, delta, collapsed);
            }
            if (target != null)
            {
                target.start = start;
                target.end = start + text.Length;
            }
        }

        private static int Move(int p, int start, int end, int delta, bool after)
        {
            if (p < start)
                return p;
            if (p > end || (p == end && (end > start || after)))
                return p + delta;
            return start;
        }

        /// <summary>Drops the fields whose text an edit has broken.</summary>
        public void CheckFields()
        {
            FieldList.RemoveAll(f => f.Whole.end - f.Whole.start < 2 || Text[f.Whole.start] != '{' || Text[f.Whole.end - 1] != '}');
        }
    }

    public class WordRange : Range
    {
        internal readonly Story story;
        internal int start, end;

        public WordRange(Story story, int start, int end)
        {
            this.story = story;
            this.start = start;
            this.end = end;
            story.Ranges.Add(this);
        }

        public int Start { get => start; set { start = value; if (end < start) end = start; } }
        public int End { get => end; set { end = value; if (start > end) start = end; } }

        public string Text
        {
            get => story.Text.ToString(start, end - start);
            set => story.Replace(start, end, value ?? "", this);
        }

        /// <summary>
        /// Setting it copies only the text here, so the source's italic marks are lost; in Word,
        /// FormattedText carries the formatting along with the text.
        /// </summary>
        public Range FormattedText { get => this; set => Text = value.Text; }
        /// <summary>
        /// The setter ignores its value in this stub, whereas assigning Font in Word applies that
        /// formatting to the range.
        /// </summary>
        public Font Font { get => new WordFont(this); set { } }
        public Fields Fields => new WordFields(story, this);

        /// <summary>
        /// Only the paragraph around start is returned, even when the range spans several; in Word,
        /// Range.Paragraphs holds every paragraph the range touches.
        /// </summary>
        public Paragraphs Paragraphs
        {
            get
            {
                string text = story.Text.ToString();
                int from = start == 0 ? 0 : text.LastIndexOf('\n', start - 1) + 1;
                int to = text.IndexOf('\n', start);
                return new WordParagraphs(new WordRange(story, from, to < 0 ? text.Length : to + 1));
            }
        }

        /// <summary>
        /// Unit is ignored and Count always moves by characters in this stub; Word moves by the
        /// given unit, such as words or paragraphs.
        /// </summary>
        public int MoveStart(ref object Unit, ref object Count)
        {
            int old = start;
            start = Math.Max(0, Math.Min(story.Text.Length, start + Convert.ToInt32(Count)));
            if (start > end)
                end = start;
            return start - old;
        }
    }

    public class WordSelection : Selection
    {
        internal readonly WordRange range;

        public WordSelection(WordRange range)
        {
            this.range = range;
        }

        public void Select(int start, int end)
        {
            range.start = start;
            range.end = end;
        }

        public string Text { get => range.Text; set => range.Text = value; }
        public int Start { get => range.Start; set => range.Start = value; }
        public int End => range.End;
        public Fields Fields => range.Fields;
        public Range Range => new WordRange(range.story, range.start, range.end);
    }

    public class WordFont : Font
    {
        private readonly WordRange range;

        public WordFont(WordRange range)
        {
            this.range = range;
        }

        public int Italic
        {
            // A range that is only partly italic gives 0 here, while Word returns wdUndefined for
            // mixed formatting.
            get => range.end > range.start && Enumerable.Range(range.start, range.end - range.start).All(i => range.story.Italic[i]) ? -1 : 0;
            set { for (int i = range.start; i < range.end; i++) range.story.Italic[i] = value != 0; }
        }
    }

    public class WordField : Field
    {
        internal readonly WordRange Whole;

        public WordField(WordRange whole)
        {
            Whole = whole;
        }

        /// <summary>
        /// Setting Code is ignored in this stub, whereas Word's Code setter replaces the field's
        /// instructions; Result is always an empty range at the closing brace because fields show
        /// as their codes.
        /// </summary>
        public Range Code { get => new WordRange(Whole.story, Whole.start + 1, Whole.end - 1); set { } }
        public Range Result { get => new WordRange(Whole.story, Whole.end - 1, Whole.end - 1); set { } }
        /// <summary>
        /// Only CITATION is recognised; any other code reports wdFieldEmpty, where Word gives the
        /// field's actual type.
        /// </summary>
        public WdFieldType Type => Code.Text.Trim().StartsWith("CITATION") ? WdFieldType.wdFieldCitation : WdFieldType.wdFieldEmpty;

        public void Delete()
        {
            Whole.story.FieldList.Remove(this);
            Whole.story.Replace(Whole.start, Whole.end, "", null);
        }
    }

    public class WordFields : Fields
    {
        private readonly Story story;
        private readonly WordRange within;

        public WordFields(Story story, WordRange within)
        {
            this.story = story;
            this.within = within;
        }

        public IEnumerator GetEnumerator()
        {
            return story.FieldList
                .Where(f => within == null || (f.Whole.start >= within.start && f.Whole.end <= within.end))
                .OrderBy(f => f.Whole.start).ToList().GetEnumerator();
        }

        /// <summary>
        /// PreserveFormatting is ignored here.
        /// </summary>
        public Field Add(Range Range, ref object Type, ref object Text, ref object PreserveFormatting)
        {
            WordRange range = (WordRange)Range;
            string code = (WdFieldType)Type == WdFieldType.wdFieldCitation ? "CITATION " + Text : Convert.ToString(Text);
            WordField field = new WordField(new WordRange(range.story, range.start, range.start));
            range.story.Replace(range.start, range.end, "{ " + code + " }", field.Whole);
            range.story.FieldList.Add(field);
            return field;
        }
    }

    public class WordParagraphs : Paragraphs
    {
        private readonly WordRange range;

        public WordParagraphs(WordRange range)
        {
            this.range = range;
        }

        public Paragraph First => new WordParagraph(range);
        public IEnumerator GetEnumerator() => new[] { First }.GetEnumerator();
    }

    public class WordParagraph : Paragraph
    {
        public WordParagraph(Range range)
        {
            Range = range;
        }

        public Range Range { get; }
    }

    public class WordFootnote : Footnote
    {
        public readonly Story Story = new Story();
        public Range Range => new WordRange(Story, 0, Story.Text.Length);
    }

    public class WordFootnotes : Footnotes
    {
        private readonly WordDocument document;

        public WordFootnotes(WordDocument document)
        {
            this.document = document;
        }

        /// <summary>
        /// Footnotes enumerate in the order they were added, not by their position in the text as
        /// in Word.
        /// </summary>
        public IEnumerator GetEnumerator() => document.FootnoteList.ToList().GetEnumerator();

        /// <summary>A reference mark [n] at the end of the range, and a footnote with its own text.</summary>
        public Footnote Add(Range Range, ref object Reference, ref object Text)
        {
            WordRange range = (WordRange)Range;
            WordFootnote footnote = new WordFootnote();
            document.FootnoteList.Add(footnote);
            // The mark is the literal text [n], numbered by how many footnotes have been added,
            // and Reference is ignored. Word instead inserts an auto-numbered reference mark that
            // follows position in the text, or a custom mark when Reference is given.
            range.story.Replace(range.end, range.end, "[" + document.FootnoteList.Count + "]", null);
            if (Text is string text && text != "")
                footnote.Story.Replace(0, 0, text, null);
            return footnote;
        }
    }

    public class WordBibliography : Bibliography
    {
        public const string Ns = "http://schemas.microsoft.com/office/word/2004/10/bibliography";
        internal readonly WordDocument document;
        public readonly List<WordSource> SourceList = new List<WordSource>();

        public WordBibliography(WordDocument document)
        {
            this.document = document;
        }

        public Sources Sources => new WordSources(this);
        public string BibliographyStyle { get; set; } = "";

        /// <summary>The tags that the CITATION fields of the text and the footnotes name (the first one and each after \m).</summary>
        public HashSet<string> CitedTags()
        {
            HashSet<string> tags = new HashSet<string>();
            foreach (Story story in document.Stories)
                foreach (WordField field in story.FieldList)
                {
                    string[] words = field.Code.Text.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                    for (int i = 0; i + 1 < words.Length; i++)
                        if ((i == 0 && words[0] == "CITATION") || (i > 0 && words[i] == "\\m"))
                            tags.Add(words[i + 1]);
                }
            return tags;
        }
    }

    public class WordSources : Sources
    {
        private readonly WordBibliography bibliography;

        public WordSources(WordBibliography bibliography)
        {
            this.bibliography = bibliography;
        }

        /// <summary>Live, as Word's own collections are: it walks the list by position, so deleting the current source moves the next one into its place.</summary>
        public IEnumerator GetEnumerator()
        {
            for (int i = 0; i < bibliography.SourceList.Count; i++)
                yield return bibliography.SourceList[i];
        }

        public void Add(string Data)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(Data);
            WordSource source = new WordSource(bibliography, xml.DocumentElement);
            if (bibliography.SourceList.Any(s => s.Tag == source.Tag))
                throw new COMException("A source with the tag " + source.Tag + " already exists.");
            bibliography.SourceList.Add(source);
        }
    }

    public class WordSource : Source
    {
        private readonly WordBibliography bibliography;
        public readonly XmlElement Xml;

        public WordSource(WordBibliography bibliography, XmlElement xml)
        {
            this.bibliography = bibliography;
            Xml = xml;
        }

        public string Tag => this["Tag"];
        public bool Cited => bibliography.CitedTags().Contains(Tag);
        public void Delete() => bibliography.SourceList.Remove(this);

        /// <summary>A value by its path below b:Source (Year, Author/b:Author/b:NameList/b:Person/b:Last).</summary>
        public string this[string Name]
        {
            get
            {
                XmlElement element = Find(Name, false);
                return element == null || element.InnerText == "" ? null : element.InnerText;
            }
            set
            {
                XmlElement element = Find(Name, value != null);
                if (value == null)
                    element?.ParentNode.RemoveChild(element);
                else if (element.LocalName != "NameList")
                    element.InnerText = value;
                else
                {
                    element.RemoveAll();
                    foreach (string person in value.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries))
                    {
                        string[] parts = person.Split(new[] { ", " }, 2, StringSplitOptions.None);
                        XmlElement p = Child(element, "Person", true, true);
                        Child(p, "Last", true).InnerText = parts[0];
                        Child(p, "First", true).InnerText = parts.Length > 1 ? parts[1] : "";
                    }
                }
            }
        }

        private XmlElement Find(string path, bool create)
        {
            XmlElement element = Xml;
            foreach (string step in path.Split('/'))
            {
                element = Child(element, step.StartsWith("b:") ? step.Substring(2) : step, create);
                if (element == null)
                    return null;
            }
            return element;
        }

        private static XmlElement Child(XmlElement parent, string name, bool create, bool always = false)
        {
            XmlElement child = always ? null : parent[name, WordBibliography.Ns];
            if (child == null && create)
                child = (XmlElement)parent.AppendChild(parent.OwnerDocument.CreateElement("b", name, WordBibliography.Ns));
            return child;
        }
    }
}

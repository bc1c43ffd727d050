/*
 * Tests of inserting citations and quotes from the ribbon. The text button opens a dialog that
 * filters the account's documents by folder and by search text, then puts a CITATION field at the
 * caret and adds the matching source to the bibliography. Further tests cover merging into an
 * existing field, reloading the list, footnote styles, and the quote button's italic quote
 * followed by a citation with a page.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Word;
using Xunit;

namespace Citace.Tests
{
    public class VlozeniTests
    {
        private static string Zdroj(Okno okno, string tag, string pole) => okno.Dokument.Bib.SourceList.Single(s => s.Tag == tag)[pole];

        [Fact]
        public void InsertCitationFiltersTheListAndPutsTheFieldAndTheSourceAtTheCaret()
        {
            // Caret 6 is just after "Úvod. ", and mode 11 makes the dialog show its compatibility
            // label.
            using (Okno okno = new Okno("Úvod. Závěr.", 6, rezim: 11))
            {
                okno.Klik("textButton", form =>
                {
                    Assert.True(form.Prvek<Label>("kompatibilitaText").Visible);
                    // the deleted document and the journal, web site (not primary) are not listed
                    Assert.Equal(6, form.Radku());
                    ComboBox slozky = form.Prvek<ComboBox>("slozkaComboBox");
                    // The folder is chosen by its text, which narrows the list to three documents.
                    slozky.SelectedIndex = slozky.Items.IndexOf("Diplomová práce");
                    Assert.Equal(3, form.Radku());
                    form.Napis("textBoxHledat", "základy");
                    Assert.Equal(1, form.Radku());
                    form.Stiskni("buttonVlozit");
                });
                // The field goes in at the caret, between "Úvod. " and "Závěr.".
                Assert.Equal("Úvod. { CITATION kniha1 }Závěr.", okno.Text);
                Assert.Equal("Základy citování: praktická příručka", Zdroj(okno, "kniha1", "Title"));
                Assert.Equal("Novák", Zdroj(okno, "kniha1", "Author/b:Author/b:NameList/b:Person/b:Last"));
            }
        }

        [Fact]
        public void InsertCitationWithTheCaretInACitationMergesThem()
        {
            using (Okno okno = new Okno("Text ", 5))
            {
                // The first citation goes in at caret 5, the end of "Text ".
                okno.Klik("textButton", form => { form.Napis("textBoxHledat", "základy"); form.Stiskni("buttonVlozit"); });
                // the caret inside the code of the field
                okno.Window.TextBox.Select("Text { CITATION kni".Length, 0);
                okno.Klik("textButton", form =>
                {
                    // In mode 15 the compatibility label is hidden.
                    Assert.False(form.Prvek<Label>("kompatibilitaText").Visible);
                    form.Napis("textBoxHledat", "etika");
                    form.Stiskni("buttonVlozit");
                });
                // The second source joins the existing field after a \m switch instead of getting
                // a field of its own.
                Assert.Equal("Text { CITATION kniha1 \\m kniha2 }", okno.Text);
                // Each of the two sources is added to the bibliography once, in order of
                // insertion.
                Assert.Equal(new[] { "kniha1", "kniha2" }, okno.Dokument.Bib.SourceList.Select(s => s.Tag));
            }
        }

        [Fact]
        public void RefreshReloadsTheListFromTheAccount()
        {
            string puvodni = File.ReadAllText(Prostredi.Ucet);
            try
            {
                using (Okno okno = new Okno())
                    okno.Klik("textButton", form =>
                    {
                        form.Napis("textBoxHledat", "etika");
                        Assert.Equal(1, form.Radku());
                        // The account is rewritten while the dialog is open, so only the refresh
                        // button can bring the new title into the grid.
                        File.WriteAllText(Prostredi.Ucet, puvodni.Replace("Etika psaní", "Etika a citace"));
                        form.Stiskni("buttonAktualizovat");
                        Assert.Equal("Etika a citace", form.Prvek<DataGridView>("dataGridView1").Rows[0].Cells[2].Value);
                    });
            }
            finally
            {
                File.WriteAllText(Prostredi.Ucet, puvodni);
            }
        }

        [Fact]
        public void WithAFootnoteStyleTheCitationGoesIntoAFootnote()
        {
            // Style 1 is the second default style, ČSN ISO 690 with footnotes, and caret 5 is the
            // end of "Věta.".
            using (Okno okno = new Okno("Věta.", 5, styl: 1))
            {
                okno.Klik("textButton", form => { form.Napis("textBoxHledat", "základy"); form.Stiskni("buttonVlozit"); });
                // The main text gets only the footnote's reference mark, and the field goes into
                // the footnote's own text.
                Assert.Equal("Věta.[1]", okno.Text);
                Assert.Equal("{ CITATION kniha1 }", okno.Dokument.FootnoteList.Single().Story.Text.ToString());
            }
        }

        [Fact]
        public void InsertQuoteWritesItInItalicsWithItsCitationAndPageRightAfterIt()
        {
            using (Okno okno = new Okno("Úvod. Závěr práce.", 6))
            {
                okno.Klik("citatButton", form =>
                {
                    // documents with quotes only
                    Assert.Equal(2, form.Radku());
                    form.Napis("textBoxHledat", "základy");
                    // With a document selected, the first press of vlozitButton switches the grid
                    // to that document's quotes.
                    form.Stiskni("vlozitButton");
                    DataGridView citaty = form.Prvek<DataGridView>("dataGridView1");
                    Assert.Equal(2, citaty.Rows.Count);
                    citaty.ClearSelection();
                    // The quote is picked by its first cell, the page "12", which becomes the
                    // field's \p switch.
                    citaty.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "12").Selected = true;
                    form.Stiskni("vlozitButton");
                });
                const string citat = "„Citace je doklad poctivé práce.“";
                Assert.Equal("Úvod. " + citat + "{ CITATION kniha1 \\p 12 }Závěr práce.", okno.Text);
                // Exactly the characters from 6 to 6 plus the quote's length are italic, so the
                // field and the surrounding text are not.
                Assert.Equal(Enumerable.Range(0, okno.Text.Length).Select(i => i >= 6 && i < 6 + citat.Length),
                    okno.Dokument.Main.Italic);
                Assert.Equal("Základy citování: praktická příručka", Zdroj(okno, "kniha1", "Title"));
            }
        }
    }
}

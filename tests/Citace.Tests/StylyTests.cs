/*
 * Tests of choosing bibliography styles. A choice from the ribbon drop-down writes style files
 * into the user's Bibliography Style folder and switches the document's style. The "Další
 * styly..." dialog searches the catalogue, adds and removes styles and saves the chosen list in
 * the settings. The tests also cover a catalogue that cannot be loaded, the limit of thirty
 * styles, and the search match of one Styl.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Citace.Properties;
using Xunit;

namespace Citace.Tests
{
    public class StylyTests
    {
        /// <summary>
        /// SouborStylu reads a style file from the user's Bibliography Style folder, so cislo 1
        /// reads "Styl 1 LanteNia.xsl".
        /// </summary>
        private static string SouborStylu(int cislo) => File.ReadAllText(Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Bibliography", "Style", "Styl " + cislo + " LanteNia.xsl"));

        [Fact]
        public void ChoosingAStyleWritesItsFileUnderBothNamesAndSwitchesTheDocumentsStyle()
        {
            using (Okno okno = new Okno())
            {
                // After the ribbon loads the document uses Styl 2; choosing index 2, APA 7, writes
                // the same text into files 1 and 2 and switches the document to Styl 1.
                Assert.Equal("Styl 2 LanteNia", okno.Dokument.Bib.BibliographyStyle);
                okno.Klik("stylDropDown", 2);
                Assert.Equal(2, Settings.Default.vybranyStyl);
                Assert.Contains("APA 7", SouborStylu(1));
                Assert.Equal(SouborStylu(1), SouborStylu(2));
                Assert.Equal("Styl 1 LanteNia", okno.Dokument.Bib.BibliographyStyle);
            }
        }

        [Fact]
        public void MoreStylesSearchesTheCatalogueAndKeepsTheChosenList()
        {
            using (Okno okno = new Okno())
            {
                // Index 3 is the last entry, "Další styly...", which opens the dialog instead of
                // choosing a style.
                okno.Klik("stylDropDown", 3, form =>
                {
                    // The catalogue grid lists six styles and the chosen grid the account's three.
                    Assert.Equal(6, form.Radku());
                    Assert.Equal(3, form.Radku("zvoleneStyly"));
                    // Napis sets the text and then sends a key-up, which runs the filter; "pozn"
                    // leaves two catalogue rows.
                    form.Napis("retezec", "pozn");
                    DataGridView katalog = form.Prvek<DataGridView>("dataGridView1");
                    Assert.Equal(2, katalog.Rows.Count);
                    katalog.ClearSelection();
                    katalog.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Chicago (poznámky pod čarou)").Selected = true;
                    form.Stiskni("pridat");
                    // Adding a style also selects it, at index 3, the fourth chosen style.
                    Assert.Equal(3, Settings.Default.vybranyStyl);

                    DataGridView zvolene = form.Prvek<DataGridView>("zvoleneStyly");
                    zvolene.ClearSelection();
                    // Row 2 is APA 7, the third of the four chosen styles, and removing it resets
                    // the selection to 0.
                    zvolene.Rows[2].Selected = true;
                    form.Stiskni("odebratButton");
                    Assert.Equal(0, Settings.Default.vybranyStyl);
                    form.Stiskni("hotovoButton");
                });
                // Names and file keys are saved in the same order, each joined with semicolons.
                Assert.Equal("ČSN ISO 690;ČSN ISO 690 (poznámky pod čarou);Chicago (poznámky pod čarou)", Settings.Default.nazvyStylu);
                Assert.Equal("csn-iso-690-lantenia;csn-iso-690-poznamky-lantenia;chicago-poznamky-lantenia", Settings.Default.urlStylu);
                Assert.Equal(new[] { "ČSN ISO 690", "ČSN ISO 690 (poznámky pod čarou)", "Chicago (poznámky pod čarou)", "Další styly..." },
                    ((ComboBox)okno.Prvek("stylDropDown")).Items.Cast<string>());
                // With the selection back at 0, file 1 holds the ČSN ISO 690 style again.
                Assert.Contains("ČSN ISO 690 -->", SouborStylu(1));
            }
        }

        [Fact]
        public void MoreStylesOpensWithAWarningWhenTheCatalogueCannotBeLoaded()
        {
            string katalog = Path.Combine(Prostredi.Data, "styly.xml");
            // With the catalogue file moved away the test server cannot supply the catalogue, and
            // the add-in reports this as a missing internet connection.
            File.Move(katalog, katalog + ".pryc");
            try
            {
                using (Okno okno = new Okno())
                {
                    Assert.Equal(new[] { "Není dostupné internetové připojení" }, okno.Klik("stylDropDown", 3, form =>
                    {
                        // The catalogue grid is empty, but the chosen list still loads from the
                        // settings.
                        Assert.Equal(0, form.Radku());
                        Assert.Equal(3, form.Radku("zvoleneStyly"));
                        form.Stiskni("hotovoButton");
                    }));
                }
            }
            finally
            {
                // The catalogue is moved back even if the test fails, because later tests use it.
                File.Move(katalog + ".pryc", katalog);
            }
        }

        [Fact]
        public void TheThirtyFirstStyleIsRefused()
        {
            using (Okno okno = new Okno())
            {
                // Thirty styles saved from a new SeznamStylu replace the chosen list, so pressing
                // pridat in the dialog is refused with a message.
                SeznamStylu plny = new SeznamStylu();
                for (int i = 0; i < 30; i++)
                    plny.pridejStyl("Styl " + i, "apa-7-lantenia");
                plny.ulozStylyDoSettings();
                Assert.Equal(new[] { "Styl nebyl vložen" }, okno.Klik("stylDropDown", 3, form => form.Stiskni("pridat")));
                Assert.Equal(30, Settings.Default.nazvyStylu.Split(';').Length);
            }
        }

        [Fact]
        public void AStyleAnswersTheSearchByItsNameOrShortNameIgnoringCase()
        {
            Styl styl = new Styl { nazev = "ČSN ISO 690 (poznámky pod čarou)", zkracenyNazev = "ČSN pozn." };
            // An empty search matches every style.
            Assert.True(styl.odpovida(""));
            Assert.True(styl.odpovida("iso"));
            // "POZN." matches only the short name "ČSN pozn.", ignoring case, because the full
            // name has no period after "pozn".
            Assert.True(styl.odpovida("POZN."));
            Assert.False(styl.odpovida("apa"));
        }
    }
}

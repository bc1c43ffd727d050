/*
 * Tests of the add-in's bibliography commands. Each test opens an Okno and uses Vloz to fill the
 * document's bibliography with sources from the signed-in account's citation list, adding a
 * CITATION field for each cited source. It then clicks a ribbon button, or calls SeznamCitaci
 * directly, and checks the tags and fields of the remaining sources. Tests that edit the account
 * file restore its text in finally, because all tests share the data folder in Prostredi.
 */
using System.IO;
using System.Linq;
using Citace.Properties;
using Microsoft.Office.Interop.Word;
using Word;
using Xunit;

namespace Citace.Tests
{
    public class BibliografieTests
    {
        /// <summary>The documents' sources in the bibliography, and a CITATION field for each of the cited ones.</summary>
        private static SeznamCitaci Vloz(Okno okno, string[] citovane, params string[] necitovane)
        {
            // The list must be loaded from the account with Prostredi.Kod before findByKod can
            // return the sources asked for.
            SeznamCitaci seznam = new SeznamCitaci();
            seznam.nacteniCitaci(Prostredi.Kod);
            foreach (string kod in citovane.Concat(necitovane))
                okno.Dokument.Bibliography.Sources.Add(seznam.findByKod(kod).source());
            foreach (string kod in citovane)
                okno.Dokument.Fields.Add(new WordRange(okno.Dokument.Main, okno.Text.Length, okno.Text.Length), WdFieldType.wdFieldCitation, kod, false);
            return seznam;
        }

        /// <summary>
        /// Single throws when no source, or more than one source, has the tag, so duplicates also
        /// fail the test.
        /// </summary>
        private static string Pole(Okno okno, string tag, string pole) => okno.Dokument.Bib.SourceList.Single(s => s.Tag == tag)[pole];

        private static string Rok(Okno okno, string tag) => Pole(okno, tag, "Year");

        [Fact]
        public void UpdateRemovesUncitedSourcesAndWithCsnIso690SuffixesTheYearsOfOneAuthor()
        {
            using (Okno okno = new Okno())
            {
                // Four sources go into the bibliography but only three are cited, so the update
                // must drop sbornik1.
                Vloz(okno, new[] { "kniha1", "kniha2", "kapitola1" }, "sbornik1");
                // A wrong suffix on the first source shows that the update works out the letters
                // again instead of keeping them.
                okno.Dokument.Bib.SourceList[0]["Year"] = "2020c";
                okno.Klik("aktualizaceBibliografieButton");
                // The remaining sources keep their order, and in that order kniha1 and kniha2,
                // both 2020, get a and b, while kapitola1, 2019, gets no letter.
                Assert.Equal(new[] { "kniha1", "kniha2", "kapitola1" }, okno.Dokument.Bib.SourceList.Select(s => s.Tag));
                Assert.Equal("2020a", Rok(okno, "kniha1"));
                Assert.Equal("2020b", Rok(okno, "kniha2"));
                Assert.Equal("2019", Rok(okno, "kapitola1"));

                // another style leaves the years as they are
                Settings.Default.vybranyStyl = 2;
                // The year is set back to plain 2020, so an unchanged value after the click shows
                // that style index 2 adds no letter.
                okno.Dokument.Bib.SourceList[0]["Year"] = "2020";
                okno.Klik("aktualizaceBibliografieButton");
                Assert.Equal("2020", Rok(okno, "kniha1"));
            }
        }

        [Fact]
        public void SynchronisationBringsTheAccountsChangesIntoTheSources()
        {
            // The original account text is kept so that finally can write it back.
            string puvodni = File.ReadAllText(Prostredi.Ucet);
            try
            {
                using (Okno okno = new Okno())
                {
                    Vloz(okno, new[] { "kniha1", "kapitola1" });
                    // The year replacement includes the following place element, so it changes
                    // only a date that is followed by Praha with exactly that indentation.
                    File.WriteAllText(Prostredi.Ucet, puvodni
                        .Replace("<nazev>Základy citování</nazev>", "<nazev>Základy citace</nazev>")
                        .Replace("<datum_vydani>2020</datum_vydani>\n      <misto_vydani>Praha", "<datum_vydani>2021</datum_vydani>\n      <misto_vydani>Praha")
                        .Replace("<prijmeni>Novák</prijmeni>", "<prijmeni>Nováková</prijmeni>")
                        .Replace("<prijmeni>Svoboda</prijmeni>", "<prijmeni>Svobodová</prijmeni>"));
                    okno.Klik("synchronizaceButton");
                    // Only the part before the colon was edited, so the synchronised title must
                    // keep its unchanged subtitle.
                    Assert.Equal("Základy citace: praktická příručka", Pole(okno, "kniha1", "Title"));
                    Assert.Equal("2021", Rok(okno, "kniha1"));
                    // a work and a part of a work with a single author
                    Assert.Equal("Nováková", Pole(okno, "kniha1", "Author/b:Author/b:NameList/b:Person/b:Last"));
                    Assert.Equal("Svobodová", Pole(okno, "kapitola1", "Author/b:Author/b:NameList/b:Person/b:Last"));
                }
            }
            finally
            {
                File.WriteAllText(Prostredi.Ucet, puvodni);
            }
        }

        [Fact]
        public void SynchronisationRemovesEachUncitedSourceAndUpdatesTheOthers()
        {
            using (Okno okno = new Okno())
            {
                // The list is returned so that synchronizaceCitaci can run on it directly, without
                // a ribbon click.
                SeznamCitaci seznam = Vloz(okno, new[] { "kniha1" }, "kniha2", "sbornik1", "kapitola1");
                okno.Dokument.Bib.SourceList.Reverse(); // the uncited ones first
                // A stale title on the cited source shows that synchronisation rewrites it from
                // the account.
                okno.Dokument.Bib.SourceList.Single(s => s.Tag == "kniha1")["Title"] = "Starý název";
                seznam.synchronizaceCitaci();
                // Single fails unless exactly one source is left.
                Assert.Equal("kniha1", okno.Dokument.Bib.SourceList.Single().Tag);
                Assert.Equal("Základy citování: praktická příručka", Pole(okno, "kniha1", "Title"));
            }
        }
    }
}

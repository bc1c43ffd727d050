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
        private static void Vloz(Okno okno, string[] citovane, params string[] necitovane)
        {
            SeznamCitaci seznam = new SeznamCitaci();
            seznam.nacteniCitaci(Prostredi.Kod);
            foreach (string kod in citovane.Concat(necitovane))
                okno.Dokument.Bibliography.Sources.Add(seznam.findByKod(kod).source());
            foreach (string kod in citovane)
                okno.Dokument.Fields.Add(new WordRange(okno.Dokument.Main, okno.Text.Length, okno.Text.Length), WdFieldType.wdFieldCitation, kod, false);
        }

        private static string Rok(Okno okno, string tag) => okno.Dokument.Bib.SourceList.Single(s => s.Tag == tag)["Year"];

        [Fact]
        public void UpdateRemovesUncitedSourcesAndWithCsnIso690SuffixesTheYearsOfOneAuthor()
        {
            using (Okno okno = new Okno())
            {
                Vloz(okno, new[] { "kniha1", "kniha2", "kapitola1" }, "sbornik1");
                okno.Dokument.Bib.SourceList[0]["Year"] = "2020c";
                okno.Klik("aktualizaceBibliografieButton");
                Assert.Equal(new[] { "kniha1", "kniha2", "kapitola1" }, okno.Dokument.Bib.SourceList.Select(s => s.Tag));
                Assert.Equal("2020a", Rok(okno, "kniha1"));
                Assert.Equal("2020b", Rok(okno, "kniha2"));
                Assert.Equal("2019", Rok(okno, "kapitola1"));

                // another style leaves the years as they are
                Settings.Default.vybranyStyl = 2;
                okno.Dokument.Bib.SourceList[0]["Year"] = "2020";
                okno.Klik("aktualizaceBibliografieButton");
                Assert.Equal("2020", Rok(okno, "kniha1"));
            }
        }

        [Fact]
        public void SynchronisationBringsTheAccountsChangesIntoTheSources()
        {
            string puvodni = File.ReadAllText(Prostredi.Ucet);
            try
            {
                using (Okno okno = new Okno())
                {
                    Vloz(okno, new[] { "kniha1" });
                    File.WriteAllText(Prostredi.Ucet, puvodni
                        .Replace("<nazev>Základy citování</nazev>", "<nazev>Základy citace</nazev>")
                        .Replace("<datum_vydani>2020</datum_vydani>\n      <misto_vydani>Praha", "<datum_vydani>2021</datum_vydani>\n      <misto_vydani>Praha"));
                    okno.Klik("synchronizaceButton");
                    Assert.Equal("Základy citace: praktická příručka", okno.Dokument.Bib.SourceList.Single()["Title"]);
                    Assert.Equal("2021", Rok(okno, "kniha1"));
                }
            }
            finally
            {
                File.WriteAllText(Prostredi.Ucet, puvodni);
            }
        }
    }
}

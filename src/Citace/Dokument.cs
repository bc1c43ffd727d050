/*
 * Holds one bibliographic record and turns it into a Word bibliography b:Source XML fragment. Most
 * data sits in public string fields that start out empty, plus lists of people. druh is an integer
 * type code that indexes the two lookup tables in getDruh and getDruhCesky. When celek points to a
 * containing whole, source() writes the part's own names, title and pages but takes the
 * publication details from the whole, and retezecJmenAutoru and jinyIdentifikatorCelek also add
 * the whole's data. All text placed into the XML passes through specialniZnaky, and every list of
 * people passes through autoriXML.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Citace
{
    public class Dokument
    {
        /// <summary>
        /// Written as b:Tag, the key that identifies this source in the generated XML.
        /// </summary>
        public string kod = "";
		/// <summary>
		/// This sentinel is the same literal that zobrazit tests against, so a newly constructed
		/// record stays hidden until this field gets a real value.
		/// </summary>
		public string zmeneno = "0000-00-00 00:00:00";
		/// <summary>
		/// zobrazit shows the record only while this is true.
		/// </summary>
		public bool primarni = true;
		public string nazev = "";
		public string podnazev = "";
		public string jmeno = "";
        public string prijmeni = "";
        public string rokVydani = "";
        public string mistoVydani = "";
        public string vydani = "";
        public string nakladatelstvi = "";
		public string edice = "";
        public string subedice = "";
        public string svazekEdice = "";
        public string svazek = "";
        public string isbn = "";
		public string issn = "";
		public string doi = "";
		public string jinyIdentifikator = "";
		public string jinyIdentifikatorCelku = "";
		public string strany = "";
        public string pocetStran = "";
		public string citace = "";
        public string jmenaAutoru = "";
        public List<Autor> autori = new List<Autor>();
        public string jmenaEditoru = "";
        public List<Autor> editori = new List<Autor>();
        public string jmenaPrekladatelu = "";
        public List<Autor> prekladatele = new List<Autor>();
        public string jmenaIlustratoru = "";
        public List<Autor> ilustratori = new List<Autor>();
        /// <summary>
        /// Index into the 30-entry tables in getDruh and getDruhCesky, so it must stay between 0
        /// and 29 or those methods throw IndexOutOfRangeException. The default of 1 maps to "Book"
        /// and "Kniha".
        /// </summary>
        public int druh = 1;
        public string rocnik = "";
        public string cislo = "";
        public string korporace = "";
		public string url = "";
		public string datumCitovani = "";
		public string kodySlozek = "";
		public string poznamka = "";
        public string typ = "";
        public string skola = "";
        public string vedouciPrace = "";
        public string nosic = "";
        public string sekundarniOdpovednost = "";
        public string meritko = "";
        public string cisloNormy = "";
        public string radaPatentu = "";
        public string cisloPatentu = "";
        public string zeme = "";
        public string datumPrihlaseni = "";
        public string datumUdeleni = "";
        public string datumZapsani = "";
        public string sbirka = "";
        public string castka = "";
        public string datumAktualizace = "";
        public string frekvenceVydavani = "";
		/// <summary>
		/// The containing whole, such as a book or periodical for a chapter or article. When it is
		/// not null, source() switches to its second branch and draws publisher, year, identifiers
		/// and similar details from here.
		/// </summary>
		public Dokument celek;
        public List<Citat> citaty = new List<Citat>();


        /// <summary>
        /// zobrazit hides the record when either smazany or odstraneny is set.
        /// </summary>
        public bool smazany;
        public bool odstraneny;
        public bool pouzity;

        //vraci tag v busines source formatu
        public string getDruh() {
            // The table is indexed directly by druh: 0 holds an empty tag, 13 and 14 hold "-", and
            // values outside 0..29 throw. For example, druh 16 gives "ConferenceProceedings" and
            // druh 22 gives "Patent".
            string tag = new string[] { "", "Book", "BookSection", "Misc", "JournalArticle", 
                "Report",
				"Book", "BookSection", "Misc", "JournalArticle" , "Report",
                "InternetSite", "DocumentFromInternetSite",
                "-", "-",
                "Book", "ConferenceProceedings" , "Book" , "ConferenceProceedings" , "ConferenceProceedings", "Misc",
                "Book", "Patent", "Misc", "Case", "Misc", "ConferenceProceedings",
                "Misc", "Misc", "Misc"
            }[this.druh];
            // Only index 0 produces the empty tag, so it falls back to "Book".
            if (tag == "")
                tag = "Book";
            return tag;
        }

        //vraci druh v cestine
        public string getDruhCesky()
        {
            // The entries line up with the table in getDruh, so the same druh gives both names.
            // For example, druh 16 gives "Příspěvek ve sborníku" here and "ConferenceProceedings"
            // there.
            string druhCesky = new string[] {
                "", "Kniha", "Část knihy", "Periodikum", "Článek", "Akademická práce",
                "El. kniha", "Část el. knihy", "El. periodikum", "El. článek", "El. akademická práce",
                "Web", "Webová stránka",
                "-", "-",
                "Sborník", "Příspěvek ve sborníku" , "El. sborník" , "El. příspěvek" , "Příspěvek na webu", "Jiný dokument",
                "Kartografický dokument", "Patent", "Norma", "Legislativní dokument", "Nepublikovaný dokument", "Příspěvek na Wikipedii",
				"Ročník", "Číslo", "Článek"

            }[druh];
            if (druhCesky == "")
                druhCesky = "Neznámý";
            return druhCesky;
        }

        //vraci nazev a podnazev dohromady
        public string celyNazev()
        {
            // A null or empty subtitle adds nothing. For example, nazev "A" with podnazev "B"
            // gives "A: B", while podnazev "" gives just "A".
            return nazev + (podnazev == null || podnazev == "" ? "" : ": " + podnazev);
        }

        //vraci celý název edice
        public string celyNazevEdice()
        {
            // Same joining rule as celyNazev, applied to the series and the subseries.
            return edice + (subedice == null || subedice == "" ? "" : ": " + subedice);
        }

        //vraci zda zobrazit v seznamu zdrojů (pokud se ještě nedotáhle nebo pokud není primární nebo pokud je smazaný nebo odstraněný tak ne)
        public bool zobrazit()
        {
            // All four conditions must hold for the record to be listed.
            return !smazany && !odstraneny && zmeneno != "0000-00-00 00:00:00" && primarni;
        }

        //vraci string všech jmen autorů
        public string retezecJmenAutoru()
        {
            // Order is the record's authors, then its editors, then its corporate author, then the
            // same three groups from celek. Entries are separated by "; " and each person is
            // written as "prijmeni, jmeno". For example, one author with surname X and first name
            // Y plus korporace "K" gives "X, Y; K".
            string jmena = "";
            foreach (Autor a in autori)
                jmena += (jmena == "" ? "" : "; " )+ a.prijmeni + ", " + a.jmeno;
            foreach (Autor a in editori)
                jmena += (jmena == "" ? "" : "; ") + a.prijmeni + ", " + a.jmeno;
            if (korporace != null && korporace.Length > 0)
                jmena += (jmena == "" ? "" : "; ") + korporace;

            // Names of the whole are added after the part's own names, so a chapter string also
            // lists the book's authors and editors.
            if (celek != null)
            {
                foreach (Autor a in celek.autori)
                    jmena += (jmena == "" ? "" : "; ") + a.prijmeni + ", " + a.jmeno;
                foreach (Autor a in celek.editori)
                    jmena += (jmena == "" ? "" : "; ") + a.prijmeni + ", " + a.jmeno;
                if (celek.korporace != null && celek.korporace.Length > 0)
                    jmena += (jmena == "" ? "" : "; ") + celek.korporace;
            }

            return jmena;
        }

        //vraci jiny identifikátor celku
        public string jinyIdentifikatorCelek()
        {
            // The record's own identifier comes first and the whole's second, joined by ". ". For
            // example, "A" and "B" give "A. B", and if only one is set it stands alone.
            string jiny = "";
            if (jinyIdentifikator != null && jinyIdentifikator != "")
                jiny += (jiny == "" ? "" : ". ") + jinyIdentifikator;
            if (celek != null && celek.jinyIdentifikator != null && celek.jinyIdentifikator != "")
                jiny += (jiny == "" ? "" : ". ") + celek.jinyIdentifikator;

            return jiny;
        }


        //vrátí text w:Source pro dokument
        public string source()
        {
            // The namespace is the Word bibliography schema. Tag and SourceType always come first,
            // and the branch below fills in the body.
            string result = "<b:Source xmlns:b=\"http://schemas.microsoft.com/office/word/2004/10/bibliography\"><b:Tag>" + specialniZnaky(kod) + "</b:Tag>" +
                "<b:SourceType>" + getDruh() + "</b:SourceType>";

            if (celek == null)
            {
                // One outer b:Author element wraps every role element that autoriXML produces. A
                // role with no people and no corporation adds nothing inside it.
                result += "<b:Author>";
                // Patents (druh 22) list their people as b:Inventor instead of b:Author. The
                // corporate author is attached only to this first role.
                result += autoriXML(druh == 22 ? "b:Inventor" : "b:Author", autori, korporace);
                result += autoriXML("b:Editor", editori);
                result += autoriXML("b:Translator", prekladatele);
                result += autoriXML("b:Illustrator", ilustratori);
                result += "</b:Author>";

                result += "<b:ISBN>" + specialniZnaky(isbn) + "</b:ISBN>" +
                     "<b:ISSN>" + specialniZnaky(issn) + "</b:ISSN>" +
                     "<b:ExtraIdentifier>" + specialniZnaky(jinyIdentifikator) + "</b:ExtraIdentifier>";

                // The type-specific elements below are added only for the druh values that the
                // inline notes name.
                if (druh == 21) // mapa
                    result += "<b:Scale>" + specialniZnaky(meritko) + "</b:Scale>";

                if (druh == 22) //patent
                {
                    result += "<b:PatentType>" + specialniZnaky(radaPatentu) + "</b:PatentType>";
                    result += "<b:PatentNumber>" + specialniZnaky(cisloPatentu) + "</b:PatentNumber>";
                    result += "<b:Jurisdiction>" + specialniZnaky(zeme) + "</b:Jurisdiction>";
                    result += "<b:ApplicationDate>" + specialniZnaky(datumPrihlaseni) + "</b:ApplicationDate>";
                    result += "<b:GrantDate>" + specialniZnaky(datumUdeleni) + "</b:GrantDate>";
                    result += "<b:RegistrationDate>" + specialniZnaky(datumZapsani) + "</b:RegistrationDate>";
                }
                if (druh == 23) //norma
                    result += "<b:NormNumber>" + specialniZnaky(cisloNormy) + "</b:NormNumber>";
                if (druh == 24) //legilalivni doc
                {
                    result += "<b:BookTitle>" + specialniZnaky(sbirka) + "</b:BookTitle>";
                    result += "<b:Amount>" + specialniZnaky(castka) + "</b:Amount>";
                    result += "<b:Jurisdiction>" + specialniZnaky(zeme) + "</b:Jurisdiction>";
                    result += "<b:Pages>" + specialniZnaky(strany) + "</b:Pages>";
                }

                // svazek takes priority over rocnik, so only one b:Volume is written, and none is
                // written if both are empty.
                if (svazek != "")
                    result += "<b:Volume>" + specialniZnaky(svazek) + "</b:Volume>";
                else if (rocnik != "")
                    result += "<b:Volume>" + specialniZnaky(rocnik) + "</b:Volume>";

                if (cislo != "")
                    result += "<b:Issue>" + specialniZnaky(cislo) + "</b:Issue>";

				// Unlike Volume and Issue, these elements are written even when the field is
				// empty. Frequency is the exception and is left out when empty.
				result += "<b:Year>" + specialniZnaky(rokVydani) + "</b:Year>" +
                    "<b:YearAccessed>" + specialniZnaky(datumCitovani) + "</b:YearAccessed>" +
                    "<b:Updated>" + specialniZnaky(datumAktualizace) + "</b:Updated>" +
                    "<b:Edition>" + specialniZnaky(vydani) + "</b:Edition>" +
                    "<b:City>" + specialniZnaky(mistoVydani) + "</b:City>" +
                    "<b:Publisher>" + specialniZnaky(nakladatelstvi) + "</b:Publisher>" +
                    "<b:ThesisType>" + specialniZnaky(typ) + "</b:ThesisType>" +
                    "<b:Institution>" + specialniZnaky(skola) + "</b:Institution>" +
                    "<b:ThesisSupervisor>" + specialniZnaky(vedouciPrace) + "</b:ThesisSupervisor>" +
                    "<b:Medium>" + specialniZnaky(nosic) + "</b:Medium>" +
                    "<b:SecondaryResponsibility>" + specialniZnaky(sekundarniOdpovednost) + "</b:SecondaryResponsibility>" +
                    "<b:CollectionTitle>" + specialniZnaky(celyNazevEdice()) + "</b:CollectionTitle>" +
                    "<b:CollectionNumber>" + specialniZnaky(svazekEdice) + "</b:CollectionNumber>" +
                    "<b:NumberOfPages>" + specialniZnaky(pocetStran) + "</b:NumberOfPages>" +
                    (frekvenceVydavani != "" ? "<b:Frequency>" + specialniZnaky(frekvenceVydavani) + "</b:Frequency>" : "");
            }
            else
            {
                // For a part, its own authors and editors keep their normal roles, while the
                // whole's people are written as BookAuthor and BookEditor.
                result += "<b:Author>" + autoriXML("b:Author", autori, korporace);
                result += autoriXML("b:Editor", editori);

                // The whole's translators are merged into the BookAuthor list after its authors.
                // The part's own translators and illustrators are not written in this branch.
                List<Autor> autoriCelku = new List<Autor>();
                autoriCelku.AddRange(celek.autori);
                autoriCelku.AddRange(celek.prekladatele);
                result += autoriXML("b:BookAuthor", autoriCelku, celek.korporace);
                result += autoriXML("b:BookEditor", celek.editori);
                result += "</b:Author>";

                // The title of the whole is written as JournalName when the whole is a periodical
                // (celek.druh 3 or 8). It is ConferenceName when the whole is 15 or 17 or the part
                // itself is 19 or 26, InternetSiteTitle when the part is 12, and BookTitle
                // otherwise. Only the first matching test applies.
                if (celek.druh == 3 || celek.druh == 8) //periodiku
                    result += "<b:JournalName>" + specialniZnaky(celek.celyNazev()) + "</b:JournalName>";
                else if (celek.druh == 15 || celek.druh == 17 || druh == 19 || druh == 26) //sbornij
                    result += "<b:ConferenceName>" + specialniZnaky(celek.celyNazev()) + "</b:ConferenceName>";
                else if (druh == 12) //internetova stranka
                    result += "<b:InternetSiteTitle>" + specialniZnaky(celek.celyNazev()) + "</b:InternetSiteTitle>";
                else
                    result += "<b:BookTitle>" + specialniZnaky(celek.celyNazev()) + "</b:BookTitle>";

                // Every element here is written even when empty, and most values come from celek.
                // Pages come from the part's own strany, and ExtraIdentifier combines both
                // identifiers through jinyIdentifikatorCelek.
                result += "<b:ISBN>" + specialniZnaky(celek.isbn) + "</b:ISBN>" +
                    "<b:ISSN>" + specialniZnaky(celek.issn) + "</b:ISSN>" +
                    "<b:ExtraIdentifier>" + specialniZnaky(jinyIdentifikatorCelek()) + "</b:ExtraIdentifier>" +
                    "<b:Volume>" + specialniZnaky(celek.rocnik) + "</b:Volume>" +
                    "<b:Issue>" + specialniZnaky(celek.cislo) + "</b:Issue>" +
                    "<b:YearAccessed>" + specialniZnaky(celek.datumCitovani) + "</b:YearAccessed>" +
                    "<b:Updated>" + specialniZnaky(celek.datumAktualizace) + "</b:Updated>" +
                    "<b:Edition>" + specialniZnaky(celek.vydani) + "</b:Edition>" +
				    "<b:Year>" + specialniZnaky(celek.rokVydani) + "</b:Year>" +
                    "<b:City>" + specialniZnaky(celek.mistoVydani) + "</b:City>" +
                    "<b:Publisher>" + specialniZnaky(celek.nakladatelstvi) + "</b:Publisher>" +
                    "<b:Medium>" + specialniZnaky(celek.nosic) + "</b:Medium>" +
                    "<b:SecondaryResponsibility>" + specialniZnaky(celek.sekundarniOdpovednost) + "</b:SecondaryResponsibility>" +
                    "<b:CollectionTitle>" + specialniZnaky(celek.celyNazevEdice()) + "</b:CollectionTitle>" +
                    "<b:CollectionNumber>" + specialniZnaky(celek.svazekEdice) + "</b:CollectionNumber>" +
                    "<b:Pages>" + specialniZnaky(strany) + "</b:Pages>" +
                    "<b:NumberOfPages>" + specialniZnaky(celek.pocetStran) + "</b:NumberOfPages>" +
                    "<b:Frequency>" + specialniZnaky(celek.frekvenceVydavani) + "</b:Frequency>";

            }
            

            // Closing elements shared by both branches. Title carries the full "name: subtitle"
            // form and ShortTitle only nazev. DOI is left out only when doi is null, not when it
            // is empty.
            result += "<b:Title>" + specialniZnaky(celyNazev()) + "</b:Title>" +
                "<b:ShortTitle>" + specialniZnaky(nazev)+ "</b:ShortTitle>" +
                "<b:URL>" + specialniZnaky(url) + "</b:URL>" +
                "<b:Comments>" + specialniZnaky(poznamka) + "</b:Comments>" +
				(doi != null ? "<b:DOI>" + specialniZnaky(doi) + "</b:DOI>" : "") +
                "</b:Source>";


            return result;
        }

        // ošetření spec. znaků
        public string specialniZnaky(string text)
        {
            // The ampersand is replaced first so the entities produced by the later replacements
            // are not escaped a second time. For example, "a<b&c" becomes "a&lt;b&amp;c". text
            // must not be null, because Replace is called on it directly.
            return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;");
        }

         //poskládá xml pro autory, editory atd.
        private string autoriXML(string bName, List<Autor> autori, string korporace = "")
        {
            // Returns an empty string when there are no people and no corporation, so callers can
            // append the result unconditionally. Otherwise the output is the role element bName
            // wrapping an optional NameList of Person entries and then an optional Corporate
            // element. For example, one person with surname X and first name Y under "b:Editor"
            // gives
            // "<b:Editor><b:NameList><b:Person><b:Last>X</b:Last><b:First>Y</b:First></b:Person></b:NameList></b:Editor>".
            string result = "";
            if ((autori != null && autori.Count > 0) || (korporace != null && korporace != ""))
            {
                result += "<" + bName + ">";
                if (autori != null && autori.Count() > 0)
                {
                    result += "<b:NameList>";
                    foreach (Autor a in autori)
                        result += "<b:Person><b:Last>" + specialniZnaky(a.prijmeni) + "</b:Last>" +
                            "<b:First>" + specialniZnaky(a.jmeno) + "</b:First></b:Person>";
                    result += "</b:NameList>";
                }
                if (korporace != null && korporace != "")
                    result += "<b:Corporate>" + specialniZnaky(korporace) + "</b:Corporate>";

                result += "</" + bName + ">";
            }

            return result;
        }
    }
}

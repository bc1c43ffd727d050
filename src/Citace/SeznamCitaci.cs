/*
 * Loads a user's citation library as XML over the network, turns it into in-memory folders,
 * documents and quotes, and writes those documents back into the bibliography sources of the
 * active Word document. nacteniCitaci fetches the XML for a user code, checks the account, stores
 * user details and styles in application settings, and then rebuilds the three public arrays from
 * scratch. synchronizaceCitaci needs those arrays to be loaded first: it looks up each Word source
 * by its Tag through findByKod and copies the document's fields into it via aktualizujPole. Both
 * methods end by deleting sources in the active document that are not cited.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace Citace
{
    /// <summary>
    /// Holds the most recently loaded library in three public arrays, which nacteniCitaci replaces
    /// as a whole on each successful load.
    /// </summary>
    public class SeznamCitaci
    {

        /// <summary>
        /// Documents from the last load, in XML order; findByKod and the quote linking in
        /// nacteniCitaci search this array. It starts empty, so lookups before the first load find
        /// nothing and return null.
        /// </summary>
        public Dokument[] dokumenty = new Dokument[0];
        /// <summary>
        /// Folders from the last load; each entry has only its code and name filled in.
        /// </summary>
        public Slozka[] slozky = new Slozka[0];
        /// <summary>
        /// Top-level quotes from the last load, each linked to a document by code where a match
        /// exists.
        /// </summary>
        public Citat[] citaty = new Citat[0];


        /// <summary>
        /// Načte XML se seznamem citací a uplatní věechny nové položky do nastavení
        /// </summary>
        /// <param name="kodUzivatele">kód uživatele pro přístup k seznamu citací</param>
        public void nacteniCitaci(string kodUzivatele)
        {
            // A null or empty user code ends the method at once, with no message and no change to
            // settings or arrays. The connection test must also pass before any network load
            // starts.
            if (kodUzivatele != null && kodUzivatele != "")
                if (new TestPripojeni().pripojeno("akce=Nacteni citaci"))
                {
                    // Every branch that returns normally puts the cursor back to the default
                    // before showing a message or finishing.
                    Cursor.Current = Cursors.WaitCursor;
                    XmlDocument doc = new XmlDocument();
                    // Loads the whole XML synchronously from a fixed address, with the user code
                    // added as the last path segment. If the download or parse fails, the
                    // exception leaves this method.
                    doc.Load("https://www.bibliography.example/citaceXML/" + kodUzivatele);
                    // The XPath queries are absolute, so the root element must be citace. A
                    // missing uzivatel element is taken to mean the code was not accepted.
                    XmlNode uzivatel = doc.DocumentElement.SelectSingleNode("/citace/uzivatel");
                    if (uzivatel == null)
                    {
                        Cursor.Current = Cursors.Default;
                        MessageBox.Show("Nepodařilo se ověřit přihlašovací kód.", "Přihlášení se nezdařilo", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                    else
                    {
                        // The ribbon version is copied into settings before the account check. It
                        // is saved to disk only if the Save call below runs, and that happens only
                        // for an active account.
                        XmlNode ribbon = doc.DocumentElement.SelectSingleNode("/citace/ribbon");
                        Properties.Settings.Default.aktualniVerze = ribbon.Attributes["aktualniVerze"].Value;
                        // The account must have the exact value "aktivni". Any other value skips
                        // all loading and shows the inactive-account warning.
                        if (uzivatel.Attributes["ucet"].Value == "aktivni")
                        {
                            // Uložení styly pokud nejsou uloženy
                            if (Properties.Settings.Default.nazvyStylu == null || Properties.Settings.Default.nazvyStylu == "")
                            {
                                // Styles are imported only when no style names are stored yet, so
                                // a later load keeps the user's existing style list.
                                XmlNodeList stylyXML = doc.DocumentElement.SelectNodes("/citace/styly/styl");
                                SeznamStylu stylySeznam = new SeznamStylu();
                                // indexStylu counts every styl element in the same order they are
                                // passed to pridejStyl, so the selected index points at the
                                // matching style. For example, with three styles where only the
                                // second has aktualni "1", vybranyStyl becomes 1.
                                int indexStylu = 0;
                                foreach (XmlNode styl in stylyXML)
                                {
                                    // The nazev, soubor and aktualni attributes must all be
                                    // present on every styl element; a missing one causes a
                                    // NullReferenceException.
                                    stylySeznam.pridejStyl(styl.Attributes["nazev"].Value, styl.Attributes["soubor"].Value);
                                    if (styl.Attributes["aktualni"].Value == "1")
                                        Properties.Settings.Default.vybranyStyl = indexStylu;
                                    // If several styles are marked aktualni "1", the last one
                                    // wins. If none is marked, vybranyStyl keeps its earlier
                                    // value.
                                    indexStylu++;
                                }
                                // Writes the collected style list into settings. This comes before
                                // the Save call further down, so that call persists it as well.
                                stylySeznam.ulozStylyDoSettings();
                            }

                            // The user fields are read straight from attributes of uzivatel, so
                            // jmeno, prijmeni, email and instituce must exist there.
                            Properties.Settings.Default.kodUzivatele1 = kodUzivatele;
                            Properties.Settings.Default.jmenoUzivatele = uzivatel.Attributes["jmeno"].Value;
                            Properties.Settings.Default.prijmeniUzivatele = uzivatel.Attributes["prijmeni"].Value;
                            Properties.Settings.Default.emailUzivatele = uzivatel.Attributes["email"].Value;
                            Properties.Settings.Default.ucetUzivatele = uzivatel.Attributes["ucet"].Value;
                            Properties.Settings.Default.instituceUzivatele = uzivatel.Attributes["instituce"].Value;

                            // Settings are saved before documents are parsed, so the user and
                            // style data persist even if the parsing below throws.
                            Properties.Settings.Default.Save();

                            // Each load replaces the array with a new one of exactly the node
                            // count. An XML with no folders leaves an empty array, not null.
                            XmlNodeList slozkyXML = doc.DocumentElement.SelectNodes("/citace/slozky/slozka");
                            slozky = new Slozka[slozkyXML.Count];
                            int index = 0;
                            foreach (XmlNode slozkaXML in slozkyXML)
                            {
                                Slozka slozka = new Slozka();
                                slozka.kod = slozkaXML.Attributes["kod"].Value;
                                // Each slozka needs a kod attribute and a nazev child element.
                                slozka.nazev = slozkaXML.SelectSingleNode("nazev").InnerText;
                                slozky[index++] = slozka;
                            }

                            XmlNodeList dokumentyXML = doc.DocumentElement.SelectNodes("/citace/dokumenty/dokument");
                            // The array is sized to the number of dokument nodes, and index fills
                            // it in XML order. Documents that point to a parent through celek
                            // therefore sit in the same array as that parent.
                            dokumenty = new Dokument[dokumentyXML.Count];
                            index = 0;
                            foreach (XmlNode dokumentXML in dokumentyXML)
                            {
                                Dokument dokument = new Dokument();
                                // druh must be an integer string; Int32.Parse throws
                                // FormatException otherwise. The numeric value decides the Word
                                // field mapping in synchronizaceCitaci.
                                dokument.druh = Int32.Parse(dokumentXML.Attributes["druh"].Value);
                                // Each optional child element is copied only when present.
                                // Otherwise the field keeps whatever default Dokument gives it.
                                if (dokumentXML.SelectSingleNode("korporace") != null)
                                    dokument.korporace = dokumentXML.SelectSingleNode("korporace").InnerText;
                                if (dokumentXML.SelectSingleNode("nazev") != null)
                                    dokument.nazev = dokumentXML.SelectSingleNode("nazev").InnerText;
                                if (dokumentXML.SelectSingleNode("podnazev") != null)
                                    dokument.podnazev = dokumentXML.SelectSingleNode("podnazev").InnerText;
                                if (dokumentXML.SelectSingleNode("jmena_autoru") != null)
                                    dokument.jmenaAutoru = dokumentXML.SelectSingleNode("jmena_autoru").InnerText;
                                if (dokumentXML.SelectSingleNode("datum_vydani") != null)
                                    dokument.rokVydani = dokumentXML.SelectSingleNode("datum_vydani").InnerText;
                                if (dokumentXML.SelectSingleNode("misto_vydani") != null)
                                    dokument.mistoVydani = dokumentXML.SelectSingleNode("misto_vydani").InnerText;
                                if (dokumentXML.SelectSingleNode("nakladatelstvi") != null)
                                    dokument.nakladatelstvi = dokumentXML.SelectSingleNode("nakladatelstvi").InnerText;
                                if (dokumentXML.SelectSingleNode("isbn") != null)
                                    dokument.isbn = dokumentXML.SelectSingleNode("isbn").InnerText;
                                if (dokumentXML.SelectSingleNode("issn") != null)
                                    dokument.issn = dokumentXML.SelectSingleNode("issn").InnerText;
                                if (dokumentXML.SelectSingleNode("doi") != null)
                                    dokument.doi = dokumentXML.SelectSingleNode("doi").InnerText;
                                if (dokumentXML.SelectSingleNode("jiny_identifikator") != null)
                                    dokument.jinyIdentifikator = dokumentXML.SelectSingleNode("jiny_identifikator").InnerText;
                                if (dokumentXML.SelectSingleNode("url") != null)
                                    dokument.url = dokumentXML.SelectSingleNode("url").InnerText;
                                if (dokumentXML.SelectSingleNode("datum_citovani") != null)
                                    dokument.datumCitovani = dokumentXML.SelectSingleNode("datum_citovani").InnerText;
                                // Page data depends on whether the document has a parent. With a
                                // celek attribute, or druh 24, the page range rozsah_stran goes to
                                // strany. Without celek, pocet_stran goes to pocetStran instead.
                                // Example: a document with celek and only pocet_stran gets neither
                                // field set. A druh 24 document without celek that lacks
                                // rozsah_stran falls through and can still get pocetStran.
                                if ((dokumentXML.Attributes["celek"] != null || dokument.druh == 24) && dokumentXML.SelectSingleNode("rozsah_stran") != null)
                                {
                                    dokument.strany = dokumentXML.SelectSingleNode("rozsah_stran").InnerText;
                                }
                                else
                                {
                                    if (dokumentXML.Attributes["celek"] == null && dokumentXML.SelectSingleNode("pocet_stran") != null)
                                        dokument.pocetStran = dokumentXML.SelectSingleNode("pocet_stran").InnerText;
                                }
                                if (dokumentXML.SelectSingleNode("vydani") != null)
                                    dokument.vydani = dokumentXML.SelectSingleNode("vydani").InnerText;
                                // Series, sub-series, series volume and volume are read only for
                                // documents without a parent. For parts, the series data is taken
                                // from the parent through celek below.
                                if (dokumentXML.Attributes["celek"] == null && dokumentXML.SelectSingleNode("edice") != null)
                                    dokument.edice = dokumentXML.SelectSingleNode("edice").InnerText;
                                if (dokumentXML.Attributes["celek"] == null && dokumentXML.SelectSingleNode("subedice") != null)
                                    dokument.subedice = dokumentXML.SelectSingleNode("subedice").InnerText;
                                if (dokumentXML.Attributes["celek"] == null && dokumentXML.SelectSingleNode("cislo_svazku_edice") != null)
                                    dokument.svazekEdice = dokumentXML.SelectSingleNode("cislo_svazku_edice").InnerText;
                                if (dokumentXML.Attributes["celek"] == null && dokumentXML.SelectSingleNode("svazek") != null)
                                    dokument.svazek = dokumentXML.SelectSingleNode("svazek").InnerText;
                                if (dokumentXML.SelectSingleNode("rocnik_periodika") != null)
                                    dokument.rocnik = dokumentXML.SelectSingleNode("rocnik_periodika").InnerText;
                                if (dokumentXML.SelectSingleNode("cislo_periodika") != null)
                                    dokument.cislo = dokumentXML.SelectSingleNode("cislo_periodika").InnerText;
                                if (dokumentXML.SelectSingleNode("typ") != null)
                                    dokument.typ = dokumentXML.SelectSingleNode("typ").InnerText;
                                if (dokumentXML.SelectSingleNode("skola") != null)
                                    dokument.skola = dokumentXML.SelectSingleNode("skola").InnerText;
                                if (dokumentXML.SelectSingleNode("vedouci_prace") != null)
                                    dokument.vedouciPrace = dokumentXML.SelectSingleNode("vedouci_prace").InnerText;
                                // The note is joined onto the existing value with ". " between
                                // them, unless the existing value is exactly the empty string.
                                if (dokumentXML.SelectSingleNode("poznamka") != null)
                                    dokument.poznamka = dokument.poznamka + (dokument.poznamka == "" ? "" : ". ") + dokumentXML.SelectSingleNode("poznamka").InnerText;
                                if (dokumentXML.SelectSingleNode("nosic") != null)
                                    dokument.nosic = dokumentXML.SelectSingleNode("nosic").InnerText;
                                if (dokumentXML.SelectSingleNode("sekundarni_odpovednost") != null)
                                    dokument.sekundarniOdpovednost = dokumentXML.SelectSingleNode("sekundarni_odpovednost").InnerText;
                                if (dokumentXML.SelectSingleNode("meritko") != null)
                                    dokument.meritko = dokumentXML.SelectSingleNode("meritko").InnerText;
                                if (dokumentXML.SelectSingleNode("oznaceni_standardu") != null)
                                    dokument.cisloNormy = dokumentXML.SelectSingleNode("oznaceni_standardu").InnerText;
                                if (dokumentXML.SelectSingleNode("rada_patentu") != null)
                                    dokument.radaPatentu = dokumentXML.SelectSingleNode("rada_patentu").InnerText;
                                if (dokumentXML.SelectSingleNode("poradove_cislo_patentu") != null)
                                    dokument.cisloPatentu = dokumentXML.SelectSingleNode("poradove_cislo_patentu").InnerText;
                                if (dokumentXML.SelectSingleNode("zeme") != null)
                                    dokument.zeme = dokumentXML.SelectSingleNode("zeme").InnerText;
                                if (dokumentXML.SelectSingleNode("datum_prihlaseni") != null)
                                    dokument.datumPrihlaseni = dokumentXML.SelectSingleNode("datum_prihlaseni").InnerText;
                                if (dokumentXML.SelectSingleNode("datum_udeleni") != null)
                                    dokument.datumUdeleni = dokumentXML.SelectSingleNode("datum_udeleni").InnerText;
                                if (dokumentXML.SelectSingleNode("datum_zapsani") != null)
                                    dokument.datumZapsani = dokumentXML.SelectSingleNode("datum_zapsani").InnerText;
                                if (dokumentXML.SelectSingleNode("sbirka") != null)
                                    dokument.sbirka = dokumentXML.SelectSingleNode("sbirka").InnerText;
                                if (dokumentXML.SelectSingleNode("castka") != null)
                                    dokument.castka = dokumentXML.SelectSingleNode("castka").InnerText;
                                if (dokumentXML.SelectSingleNode("datum_aktualizace") != null)
                                    dokument.datumAktualizace = dokumentXML.SelectSingleNode("datum_aktualizace").InnerText;
                                if (dokumentXML.SelectSingleNode("frekvence_vydavani") != null)
                                    dokument.frekvenceVydavani = dokumentXML.SelectSingleNode("frekvence_vydavani").InnerText;
                                // Only authors that have a prijmeni element are kept. A missing
                                // role counts as 0. Roles 0 to 3 go to authors, editors,
                                // translators and illustrators, and any other number is dropped. A
                                // role that is not numeric makes Convert.ToInt16 throw.
                                if (dokumentXML.SelectSingleNode("autori/autor") != null)
                                    foreach (XmlNode autorXML in dokumentXML.SelectNodes("autori/autor"))
                                        if (autorXML.SelectSingleNode("prijmeni") != null)
                                        {
                                            Autor autor = new Autor();
                                            if (autorXML.SelectSingleNode("jmeno") != null)
                                                autor.jmeno = autorXML.SelectSingleNode("jmeno").InnerText;
                                            if (autorXML.SelectSingleNode("prijmeni") != null)
                                                autor.prijmeni = autorXML.SelectSingleNode("prijmeni").InnerText;
                                            // role is reset to 0 for each author, so a missing
                                            // role element never carries over the previous
                                            // author's role.
                                            int role = 0;
                                            if (autorXML.SelectSingleNode("role") != null)
                                                role = Convert.ToInt16(autorXML.SelectSingleNode("role").InnerText);
                                            if (role == 0)
                                                dokument.autori.Add(autor);
                                            else if (role == 1)
                                                dokument.editori.Add(autor);
                                            else if (role == 2)
                                                dokument.prekladatele.Add(autor);
                                            else if (role == 3)
                                                dokument.ilustratori.Add(autor);
                                        }
                                if (dokumentXML.SelectSingleNode("citace") != null)
                                    dokument.citace = dokumentXML.SelectSingleNode("citace").InnerText;
                                // kod, smazany, odstraneny, zmeneno and primarni are required
                                // attributes; a missing one causes a NullReferenceException. The
                                // three flags are true only for the exact string "1".
                                dokument.kod = dokumentXML.Attributes["kod"].Value;
                                if (dokumentXML.Attributes["slozky"] != null)
                                    dokument.kodySlozek = dokumentXML.Attributes["slozky"].Value;
                                dokument.smazany = dokumentXML.Attributes["smazany"].Value.Equals("1");
                                dokument.odstraneny = dokumentXML.Attributes["odstraneny"].Value.Equals("1");
                                dokument.zmeneno = dokumentXML.Attributes["zmeneno"].Value;
                                dokument.primarni = dokumentXML.Attributes["primarni"].Value.Equals("1");

                                // Any document with a celek attribute gets a new parent object,
                                // even when the referenced parent is not found.
                                // synchronizaceCitaci then treats it as a part, and the parent
                                // fields stay at their defaults.
                                if (dokumentXML.Attributes["celek"] != null)
                                {
                                    dokument.celek = new Dokument();
                                    // The leading slash makes this XPath search the whole XML from
                                    // the root, not below dokumentXML. The celek attribute value
                                    // must equal the kod of another dokument element.
                                    XmlNode celekDokumentu = dokumentXML.SelectSingleNode("/citace/dokumenty/dokument[@kod='" + dokumentXML.Attributes["celek"].Value + "']");
                                    if (celekDokumentu != null)
                                    {
                                        // Parent authors are sorted into the four role lists by
                                        // the same rules as the document's own authors above.
                                        if (celekDokumentu.SelectSingleNode("autori/autor") != null)
                                            foreach (XmlNode autorXML in celekDokumentu.SelectNodes("autori/autor"))
                                                if (autorXML.SelectSingleNode("prijmeni") != null)
                                                {
                                                    Autor autor = new Autor();
                                                    if (autorXML.SelectSingleNode("jmeno") != null)
                                                        autor.jmeno = autorXML.SelectSingleNode("jmeno").InnerText;
                                                    if (autorXML.SelectSingleNode("prijmeni") != null)
                                                        autor.prijmeni = autorXML.SelectSingleNode("prijmeni").InnerText;
                                                    int role = 0;
                                                    if (autorXML.SelectSingleNode("role") != null)
                                                        role = Convert.ToInt16(autorXML.SelectSingleNode("role").InnerText);
                                                    if (role == 0)
                                                        dokument.celek.autori.Add(autor);
                                                    else if (role == 1)
                                                        dokument.celek.editori.Add(autor);
                                                    else if (role == 2)
                                                        dokument.celek.prekladatele.Add(autor);
                                                    else if (role == 3)
                                                        dokument.celek.ilustratori.Add(autor);
                                                }
                                        // The parent's corporate author is always stored on the
                                        // parent. It is also copied to the part when the part has
                                        // no autor elements, so a part with no persons of its own
                                        // still gets a corporate author.
                                        if (celekDokumentu.SelectSingleNode("korporace") != null)
                                        {
                                            dokument.celek.korporace = celekDokumentu.SelectSingleNode("korporace").InnerText;
                                            if (dokumentXML.SelectSingleNode("autori/autor") == null)
                                                dokument.korporace = celekDokumentu.SelectSingleNode("korporace").InnerText;
                                        }
                                        if (celekDokumentu.SelectSingleNode("nazev") != null)
                                            dokument.celek.nazev = celekDokumentu.SelectSingleNode("nazev").InnerText;
                                        if (celekDokumentu.SelectSingleNode("podnazev") != null)
                                            dokument.celek.podnazev = celekDokumentu.SelectSingleNode("podnazev").InnerText;
                                        if (celekDokumentu.SelectSingleNode("misto_vydani") != null)
                                            dokument.celek.mistoVydani = celekDokumentu.SelectSingleNode("misto_vydani").InnerText;
                                        if (celekDokumentu.SelectSingleNode("nakladatelstvi") != null)
                                            dokument.celek.nakladatelstvi = celekDokumentu.SelectSingleNode("nakladatelstvi").InnerText;
                                        if (celekDokumentu.SelectSingleNode("datum_vydani") != null)
                                            dokument.celek.rokVydani = celekDokumentu.SelectSingleNode("datum_vydani").InnerText;
                                        if (celekDokumentu.SelectSingleNode("vydani") != null)
                                            dokument.celek.vydani = celekDokumentu.SelectSingleNode("vydani").InnerText;
                                        if (celekDokumentu.SelectSingleNode("edice") != null)
                                            dokument.celek.edice = celekDokumentu.SelectSingleNode("edice").InnerText;
                                        if (celekDokumentu.SelectSingleNode("subedice") != null)
                                            dokument.celek.subedice = celekDokumentu.SelectSingleNode("subedice").InnerText;
                                        if (celekDokumentu.SelectSingleNode("cislo_svazku_edice") != null)
                                            dokument.celek.svazekEdice = celekDokumentu.SelectSingleNode("cislo_svazku_edice").InnerText;
                                        if (celekDokumentu.SelectSingleNode("rocnik_periodika") != null)
                                            dokument.celek.rocnik = celekDokumentu.SelectSingleNode("rocnik_periodika").InnerText;
                                        if (celekDokumentu.SelectSingleNode("cislo_periodika") != null)
                                            dokument.celek.cislo = celekDokumentu.SelectSingleNode("cislo_periodika").InnerText;
                                        if (celekDokumentu.SelectSingleNode("isbn") != null)
                                            dokument.celek.isbn = celekDokumentu.SelectSingleNode("isbn").InnerText;
                                        if (celekDokumentu.SelectSingleNode("issn") != null)
                                            dokument.celek.issn = celekDokumentu.SelectSingleNode("issn").InnerText;
                                        if (celekDokumentu.SelectSingleNode("jiny_identifikator") != null)
                                            dokument.celek.jinyIdentifikator = celekDokumentu.SelectSingleNode("jiny_identifikator").InnerText;
                                        if (celekDokumentu.SelectSingleNode("url") != null)
                                            dokument.celek.url = celekDokumentu.SelectSingleNode("url").InnerText;
                                        if (celekDokumentu.SelectSingleNode("datum_citovani") != null)
                                            dokument.celek.datumCitovani = celekDokumentu.SelectSingleNode("datum_citovani").InnerText;
                                        if (celekDokumentu.SelectSingleNode("nosic") != null)
                                            dokument.celek.nosic = celekDokumentu.SelectSingleNode("nosic").InnerText;
                                        if (celekDokumentu.SelectSingleNode("sekundarni_odpovednost") != null)
                                            dokument.celek.sekundarniOdpovednost = celekDokumentu.SelectSingleNode("sekundarni_odpovednost").InnerText;
                                        // Only the parent's page count is taken here; the part's
                                        // page range stays in strany from the earlier branch.
                                        if (celekDokumentu.SelectSingleNode("pocet_stran") != null)
                                            dokument.celek.pocetStran = celekDokumentu.SelectSingleNode("pocet_stran").InnerText;
                                        if (celekDokumentu.SelectSingleNode("datum_aktualizace") != null)
                                            dokument.celek.datumAktualizace = celekDokumentu.SelectSingleNode("datum_aktualizace").InnerText;
                                        if (celekDokumentu.SelectSingleNode("frekvence_vydavani") != null)
                                            dokument.celek.frekvenceVydavani = celekDokumentu.SelectSingleNode("frekvence_vydavani").InnerText;
                                        // The parent's druh is parsed last and must be an integer
                                        // string. synchronizaceCitaci uses it to choose the title
                                        // field for the part.
                                        dokument.celek.druh = Int32.Parse(celekDokumentu.Attributes["druh"].Value);
                                    }
                                }

                                // Quotes are nested under the document and matched by its kod
                                // across the whole XML. If two dokument elements share a kod, each
                                // of them collects the quotes of both.
                                XmlNodeList citatyXML = doc.DocumentElement.SelectNodes("/citace/dokumenty/dokument[@kod='" + dokument.kod + "']/citaty/citat");
                                foreach (XmlNode citatXML in citatyXML)
                                {
                                    Citat citat = new Citat();
                                    if (citatXML.SelectSingleNode("text") != null)
                                        citat.text = citatXML.SelectSingleNode("text").InnerText;
                                    if (citatXML.SelectSingleNode("strana") != null)
                                        citat.strana = citatXML.SelectSingleNode("strana").InnerText;
                                    // Quotes added here live only in the document's own list; they
                                    // are not placed in the top-level citaty array.
                                    dokument.citaty.Add(citat);
                                }

                                // index is reused from the folder loop after being reset to 0
                                // above. It advances once per dokument node, so every slot of the
                                // array is filled.
                                dokumenty[index] = dokument;
                                index++;
                            }

                            // Top-level quotes are read after all documents exist, so each can be
                            // linked to its document by code.
                            XmlNodeList citatyXML2 = doc.DocumentElement.SelectNodes("/citace/citaty/citat");
                            citaty = new Citat[citatyXML2.Count];
                            index = 0;
                            foreach (XmlNode citatXML in citatyXML2)
                            {
                                Citat citat = new Citat();
                                if (citatXML.SelectSingleNode("text") != null)
                                    citat.text = citatXML.SelectSingleNode("text").InnerText;
                                if (citatXML.SelectSingleNode("strana") != null)
                                    citat.strana = citatXML.SelectSingleNode("strana").InnerText;
                                // The loop does not stop at the first match, so with duplicate
                                // codes the last matching document is linked. With no match, the
                                // quote's dokument stays at its default. Every citat must carry a
                                // kod attribute.
                                foreach (Dokument dokument in dokumenty)
                                    if (dokument.kod == citatXML.Attributes["kod"].Value)
                                        citat.dokument = dokument;
                                citaty[index++] = citat;
                            }

                            // Zrušení citací, které jsou v dokumentu pouze uloženy a pro správné načtení je nutné provést refresh
                            foreach (Source source in Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources.Cast<Source>().ToList())
                                if (!source.Cited)
                                    source.Delete();

                            // After uncited sources are deleted from the active document, the
                            // cursor is reset. The three arrays now hold the new library.
                            Cursor.Current = Cursors.Default;
                        }
                        else
                        {
                            // An inactive account changes no arrays and saves no settings. The
                            // ribbon version assigned above stays in memory only.
                            Cursor.Current = Cursors.Default;
                            MessageBox.Show("Synchronizace neproběhla.\nZkontrolujte, prosím, zda máte stále aktivní účet Citace PRO.", "Neaktivní účet Citace PRO", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }
        }

        /// <summary>
        /// Aktualizuje uložené citace --> vkládá nové hodnoty do uložených položek
        /// </summary>
        public void synchronizaceCitaci()
        {
            // The sources are copied into a list first, because sources may be deleted inside the
            // loop. Deleting while enumerating the live collection would disturb the iteration.
            foreach (Source source in Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources.Cast<Source>().ToList())
            {
                // A source's Tag must equal a document kod from the last load. Before any load,
                // dokumenty is empty, so no source is updated, but uncited ones are still deleted
                // below.
                Dokument citace = findByKod(source.Tag);
                if (citace != null)
                {
                    // A document without a parent writes all of its own fields. A part writes its
                    // own authors, titles and pages, but takes most publication data from the
                    // parent.
                    if (citace.celek == null)
                    {
                        // Author lists are written only when non-empty, so an empty list leaves
                        // the existing Word names untouched. For druh 22, names go under Inventor
                        // instead of Author.
                        if (citace.autori.Count > 0)
                            aktualizujPole(source, "Author/" + (citace.druh == 22 ? "b:Inventor" : "b:Author") + "/b:NameList", autoriRetezec(citace.autori));
                        if (citace.korporace != null && citace.korporace != "")
                            aktualizujPole(source, "Author/" + (citace.druh == 22 ? "b:Inventor" : "b:Author") + "/b:Corporate", citace.korporace);
                        if (citace.editori.Count > 0)
                            aktualizujPole(source, "Author/b:Editor/b:NameList", autoriRetezec(citace.editori));
                        if (citace.prekladatele.Count > 0)
                            aktualizujPole(source, "Author/b:Translator/b:NameList", autoriRetezec(citace.prekladatele));
                        if (citace.ilustratori.Count > 0)
                            aktualizujPole(source, "Author/b:Illustrator/b:NameList", autoriRetezec(citace.ilustratori));
                        // Unlike the author lists, these scalar fields are always written, so an
                        // empty value clears the field in Word through aktualizujPole.
                        aktualizujPole(source, "ISBN", citace.isbn);
                        aktualizujPole(source, "ISSN", citace.issn);
                        aktualizujPole(source, "ExtraIdentifier", citace.jinyIdentifikator);
                        // The scale, patent, norm and legal-collection fields are written only for
                        // the druh values 21, 22, 23 and 24 that are tested here.
                        if (citace.druh == 21)
                            aktualizujPole(source, "Scale", citace.meritko);
                        if (citace.druh == 22)
                        {
                            aktualizujPole(source, "PatentType", citace.radaPatentu);
                            aktualizujPole(source, "PatentNumber", citace.cisloPatentu);
                            aktualizujPole(source, "Jurisdiction", citace.zeme);
                            aktualizujPole(source, "ApplicationDate", citace.datumPrihlaseni);
                            aktualizujPole(source, "GrantDate", citace.datumUdeleni);
                            aktualizujPole(source, "RegistrationDate", citace.datumZapsani);
                        }
                        if (citace.druh == 23)
                            aktualizujPole(source, "NormNumber", citace.cisloNormy);
                        if (citace.druh == 24)
                        {
                            aktualizujPole(source, "BookTitle", citace.sbirka);
                            aktualizujPole(source, "Amount", citace.castka);
                            aktualizujPole(source, "Jurisdiction", citace.zeme);
                            aktualizujPole(source, "Pages", citace.strany);
                        }
                        // Volume prefers svazek, then rocnik, and is set to empty otherwise.
                        // Example: svazek "" and rocnik "12" write "12".
                        if (citace.svazek != "")
                            aktualizujPole(source, "Volume", citace.svazek);
                        else if (citace.rocnik != "")
                            aktualizujPole(source, "Volume", citace.rocnik);
                        else
                            aktualizujPole(source, "Volume", "");

                        aktualizujPole(source, "Issue", citace.cislo);
                        
                        // Year is written only when non-empty, so an existing year in Word is kept
                        // when the loaded document has none.
                        if (citace.rokVydani != null && citace.rokVydani != "")
                            aktualizujPole(source, "Year", citace.rokVydani);

                        aktualizujPole(source, "YearAccessed", citace.datumCitovani);
                        aktualizujPole(source, "Updated", citace.datumAktualizace);
                        aktualizujPole(source, "Edition", citace.vydani);
                        aktualizujPole(source, "City", citace.mistoVydani);
                        aktualizujPole(source, "Publisher", citace.nakladatelstvi);
                        aktualizujPole(source, "ThesisType", citace.typ);
                        aktualizujPole(source, "Institution", citace.skola);
                        aktualizujPole(source, "ThesisSupervisor", citace.vedouciPrace);
                        aktualizujPole(source, "Medium", citace.nosic);
                        aktualizujPole(source, "SecondaryResponsibility", citace.sekundarniOdpovednost);
                        // CollectionTitle comes from Dokument.celyNazevEdice.
                        aktualizujPole(source, "CollectionTitle", citace.celyNazevEdice());
                        aktualizujPole(source, "CollectionNumber", citace.svazekEdice);
                        aktualizujPole(source, "NumberOfPages", citace.pocetStran);
                        aktualizujPole(source, "Frequency", citace.frekvenceVydavani);
                    }
                    else
                    {
                        // Part-level persons are limited to authors, corporate author and editors.
                        // Translators and illustrators of the part are not written in this branch.
                        if (citace.autori.Count > 0)
                            aktualizujPole(source, ("Author/" + (citace.druh == 22 ? "b:Inventor" : "b:Author") + "/b:NameList"), autoriRetezec(citace.autori));
                        if (citace.korporace != null && citace.korporace != "")
                            aktualizujPole(source, ("Author/" + (citace.druh == 22 ? "b:Inventor" : "b:Author") + "/b:Corporate"), citace.korporace);
                        if (citace.editori.Count > 0)
                            aktualizujPole(source, "Author/b:Editor/b:NameList", autoriRetezec(citace.editori));

                        // The parent's authors, editors and translators are merged, in that order,
                        // into one BookAuthor name list. The parent's illustrators are not
                        // included.
                        List<Autor> autoriCelku = new List<Autor>();
                        autoriCelku.AddRange(citace.celek.autori);
                        autoriCelku.AddRange(citace.celek.editori);
                        autoriCelku.AddRange(citace.celek.prekladatele);
                        if (autoriCelku.Count > 0)
                            aktualizujPole(source, "Author/b:BookAuthor/b:NameList", autoriRetezec(autoriCelku));
                        if (citace.celek.korporace != null && citace.celek.korporace != "")
                            aktualizujPole(source, "Author/b:BookAuthor/b:Corporate", citace.celek.korporace);
                        // The first test that matches picks the field for the parent's full title.
                        // Parent druh 3 or 8 gives JournalName. Parent druh 15 or 17, or the
                        // part's own druh 19 or 26, gives ConferenceName. The part's druh 12 gives
                        // InternetSiteTitle, and any other case gives BookTitle. Example: a parent
                        // with druh 8 and a part with druh 19 gives JournalName, because the first
                        // test already matches.
                        if (citace.celek.druh == 3 || citace.celek.druh == 8)
                            aktualizujPole(source, "JournalName", citace.celek.celyNazev());
                        else if (citace.celek.druh == 15 || citace.celek.druh == 17 || citace.druh == 19 || citace.druh == 26)
                            aktualizujPole(source, "ConferenceName", citace.celek.celyNazev());
                        else if (citace.druh == 12)
                            aktualizujPole(source, "InternetSiteTitle", citace.celek.celyNazev());
                        else
                            aktualizujPole(source, "BookTitle", citace.celek.celyNazev());
                        aktualizujPole(source, "ISBN", citace.celek.isbn);
                        aktualizujPole(source, "ISSN", citace.celek.issn);
                        // The extra identifier comes from the part through jinyIdentifikatorCelek,
                        // not straight from the parent's field.
                        aktualizujPole(source, "ExtraIdentifier", citace.jinyIdentifikatorCelek());
                        aktualizujPole(source, "Volume", citace.celek.rocnik);
                        aktualizujPole(source, "Issue", citace.celek.cislo);
                        aktualizujPole(source, "YearAccessed", citace.celek.datumCitovani);
                        aktualizujPole(source, "Edition", citace.celek.vydani);
                        // As in the other branch, Year is written only when the parent has a
                        // non-empty value.
                        if (citace.celek.rokVydani != null && citace.celek.rokVydani != "")
                            aktualizujPole(source, "Year", citace.celek.rokVydani);
                        aktualizujPole(source, "City", citace.celek.mistoVydani);
                        aktualizujPole(source, "Publisher", citace.celek.nakladatelstvi);
                        aktualizujPole(source, "Medium", citace.celek.nosic);
                        aktualizujPole(source, "SecondaryResponsibility", citace.celek.sekundarniOdpovednost);
                        aktualizujPole(source, "CollectionTitle", citace.celek.celyNazevEdice());
                        aktualizujPole(source, "CollectionNumber", citace.celek.svazekEdice);
                        // Pages is taken from the part's own range, while the page count comes
                        // from the parent.
                        aktualizujPole(source, "Pages", citace.strany);
                        aktualizujPole(source, "NumberOfPages", citace.celek.pocetStran);
                        aktualizujPole(source, "Frequency", citace.celek.frekvenceVydavani);
                    }

                    // Both branches end with these fields from the document itself. Title uses
                    // celyNazev, and ShortTitle uses the plain name.
                    aktualizujPole(source, "Title", citace.celyNazev());
                    aktualizujPole(source, "ShortTitle", citace.nazev);
                    aktualizujPole(source, "URL", citace.url);
                    aktualizujPole(source, "Comments", citace.poznamka);
                    aktualizujPole(source, "DOI", citace.doi);
                }
                // Runs for every source, found or not, so any source that is not cited in the text
                // is removed from the active document.
                if (!source.Cited)
                    source.Delete();
            }
        }

        /// <summary>
        /// Aktualizuje pole v citaci
        /// </summary>
        /// <param name="source">Citace</param>
        /// <param name="nazev">Název pole</param>
        /// <param name="hodnota">Hodnota pole</param>
        private void aktualizujPole(Source source, String nazev, String hodnota)
        {
            // An empty string is turned into null before assignment. Example: hodnota "" assigns
            // null, while "2020" is assigned as is.
            source[nazev] = hodnota == "" ? null : hodnota;
        }
        
        /// <summary>
        /// Sestaví text pro vložení do citace
        /// </summary>
        /// <param name="autori">Seznam autorů</param>
        private String autoriRetezec(List<Autor> autori)
        {
            // Returns "" when the list is null or empty. Callers test Count before calling, so
            // that case only matters for other callers.
            string autoriS = "";
            if (autori != null && autori.Count > 0)
                foreach (Autor autor in autori)
                    autoriS = autoriS + autor.prijmeni + ", " + autor.jmeno + ";";
            return autoriS;
        }
        
        /// <summary>
        /// Najde dokument podle kódu
        /// </summary>
        /// <param name="kod">Kód dokumentu pro vyhledání</param>
        public Dokument findByKod(String kod)
        {
            // A linear search in load order that returns the first document whose kod equals the
            // argument. The comparison is case-sensitive and ordinal. kod is the receiver of
            // Equals, so a null argument throws NullReferenceException.
            foreach (Dokument dokument in dokumenty)
                if (kod.Equals(dokument.kod))
                    return dokument;
            // null means no loaded document has this code, including before the first successful
            // load.
            return null;
        }

    }
}

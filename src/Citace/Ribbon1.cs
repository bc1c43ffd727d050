/*
 * Handles the Word ribbon's callbacks for a citation add-in: downloading the user's citation list,
 * opening the pickers for citations and quotes, switching and refreshing the bibliography style,
 * logging in or out and opening web pages. The SeznamCitaci list is loaded only when it is empty
 * and is then reused across button clicks, while SeznamStylu supplies the style dropdown entries.
 * Until Ribbon_Load runs, the stored IRibbonUI is null, and later callbacks use it to make Word
 * re-query labels, item counts and visibility. Style changes and bibliography updates end by
 * calling ulozStyl on the chosen style and then nastavStyl, which swaps the document's
 * bibliography style name.
 */
using Citace.Properties;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Word;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Citace
{
    [System.Runtime.InteropServices.ComVisible(true)]
    public class Ribbon1 : IRibbonExtensibility
    {
        /// <summary>
        /// Citation list shared by all buttons. It is replaced by the list each dialog hands back,
        /// and by a fresh empty list on logout, so the next button click downloads it again.
        /// </summary>
        private SeznamCitaci seznam = new SeznamCitaci();
        private IRibbonUI ribbon;
        /// <summary>
        /// Source of the style dropdown entries; its indexes match Settings.Default.vybranyStyl.
        /// </summary>
        private SeznamStylu seznamStylu = new SeznamStylu();
        /// <summary>
        /// Flips between 1 and 2 on each nastavStyl call; starting at 1 means the first call
        /// selects style name number 2.
        /// </summary>
        private int aktualniSouborStylu = 1;

        public Ribbon1()
        {
        }

        /// <summary>
        /// When the list holds no documents, it first checks the connection and downloads the list
        /// for the stored user code. It shows a message if the download fails or returns nothing.
        /// </summary>
        public void OnTextButton(IRibbonControl control)
        {
            if (seznam.dokumenty == null || seznam.dokumenty.Length < 1)
            {
                if (new TestPripojeni().pripojeno("akce=Vlozit citaci"))
                {
                    Cursor.Current = Cursors.WaitCursor;
                    seznam.nacteniCitaci(Properties.Settings.Default.kodUzivatele1);
                    Cursor.Current = Cursors.Default;
                    if (seznam.dokumenty == null || seznam.dokumenty.Length < 1)
                    {
                        MessageBox.Show("Seznam citací je prázdný. Vytvořte si nejprve citace ve vašem účtu na www.zdroje-online.example.", "Nenelazena žádná citace", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Seznam citací se nepodařilo načíst.\nZkontrolujte, prosím, připojení počítače k internetu a nastavení brány firewall.", "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            // Checked again after the load attempt, so the dialog opens only when documents exist,
            // either from before or from the fresh download.
            if (seznam.dokumenty != null && seznam.dokumenty.Length != 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                VyberCitace vyberCitace = new VyberCitace(seznam);
                Cursor.Current = Cursors.Default;
                vyberCitace.ShowDialog();
                // Takes back the dialog's list so the next click reuses it.
                seznam = vyberCitace.seznam;
            }
        }

        /// <summary>
        /// Same flow as OnTextButton, but for quotes: an empty document list triggers the download,
        /// while the message and the dialog depend on the quote list.
        /// </summary>
        public void OnCitatButton(IRibbonControl control)
        {
            if (seznam.dokumenty == null || seznam.dokumenty.Length < 1)
            {
                if (new TestPripojeni().pripojeno("akce=Vlozit citat"))
                {
                    seznam.nacteniCitaci(Settings.Default.kodUzivatele1);
                    if (seznam.citaty == null || seznam.citaty.Length < 1)
                    {
                        MessageBox.Show("Seznam citátů je prázdný. Vytvořte si nejprve citace ve vašem účtu na www.zdroje-online.example.", "Nenelazen žádný citát", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
                else
                {
                    MessageBox.Show("Seznam citací se nepodařilo načíst.\nZkontrolujte, prosím, připojení počítače k internetu a nastavení brány firewall.", "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
            }
            if (seznam.citaty != null && seznam.citaty.Length != 0)
            {
                VyberCitatu vyberCitatu = new VyberCitatu(seznam);
                vyberCitatu.ShowDialog();
            }
        }

        /// <summary>
        /// Indexes below pocetStylu are real styles; the one extra index added by OnGetItemCount
        /// opens the dialog for more styles.
        /// </summary>
        public void OnSelectItem(IRibbonControl control, string selectedId, int selectedIndex)
        {
            if (new TestPripojeni().pripojeno("akce=Zmenit styl"))
            {
                Cursor.Current = Cursors.WaitCursor;
                if (selectedIndex < seznamStylu.pocetStylu())
                {
                    // Saving the index first lets OnGetSelectedItemIndex report it after the
                    // ribbon refreshes.
                    Settings.Default.vybranyStyl = selectedIndex;
                    Settings.Default.Save();
                    seznamStylu.styly[selectedIndex].ulozStyl();
                    nastavStyl(pouzitNastaveni: true);
                    new TestPripojeni().logovani("akce=Zmena stylu&styl=" + seznamStylu.styly[selectedIndex].nazev);
                }
                else
                {
                    // After the dialog closes, the style list is reloaded from settings and the
                    // ribbon invalidated so the dropdown shows the new entries. The style at
                    // Settings.Default.vybranyStyl is then applied, whatever the dialog left
                    // there.
                    DalsiStyly dalsiStyly = new DalsiStyly();
                    dalsiStyly.ShowDialog();
                    seznamStylu.nactiStylyZeSettings();
                    ribbon.Invalidate();
                    seznamStylu.styly[Settings.Default.vybranyStyl].ulozStyl();
                    nastavStyl(pouzitNastaveni: true);
                    new TestPripojeni().logovani("akce=Zmena stylu&styl=" + seznamStylu.styly[Settings.Default.vybranyStyl].nazev);
                }
                Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.Show("Styl se nepodařilo načíst.\nZkontrolujte, prosím, připojení počítače k internetu a nastavení brány firewall.", "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Deletes uncited sources and, for the ISO 690 style file, gives letter suffixes to years
        /// shared by the same first author. It then reapplies the style so that Word redraws the
        /// citations and bibliography.
        /// </summary>
        public void OnAktualizaceBibliografieButton(IRibbonControl control)
        {
            Cursor.Current = Cursors.WaitCursor;

            // ToList takes a snapshot, so sources can be deleted during the loop without changing
            // the collection being enumerated.
            foreach (Source source in Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources.Cast<Source>().ToList())
            {
                if (!source.Cited)
                {
                    source.Delete();
                }
            }

            //U stylů ISO 690 CSN se automaticky nastavuje přípona roků vydání u stejných autorů
            if (seznamStylu.styly[Properties.Settings.Default.vybranyStyl].soubor == "csn-iso-690-lantenia")
            {
                // Filled from index 0 in source order, with one entry for each source that has
                // both a year and an author list.
                Dokument[] dokumenty = new Dokument[999];
                int dokumentyIndex = 0;
                foreach (Source source in Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources)
                {
                    // Reading a missing field can raise a COMException; the catch skips that
                    // source, leaving it out of the renumbering.
                    try
                    {
                        if (source["Year"] != null &&
                            source["Author/b:Author/b:NameList"] != null)
                        {
                            //Smaže příponu dle apod.
                            if (Regex.IsMatch(source["Year"], @"^\d\d\d\d[a-z]$"))
                            {
                                // Stripping an earlier suffix, e.g. "2010b" back to "2010", lets
                                // repeated updates regroup from plain years instead of stacking
                                // suffixes.
                                source["Year"] = source["Year"].Substring(0, 4);
                            }

                            // Only the first author's surname is kept, so grouping compares
                            // sources by first author and year.
                            Autor autor = new Autor();
                            autor.prijmeni = source["Author/b:Author/b:NameList/b:Person/b:Last"];
                            Dokument dokument = new Dokument();
                            dokument.kod = source.Tag;
                            dokument.rokVydani = source["Year"];
                            dokument.autori.Add(autor);
                            dokumenty[dokumentyIndex++] = dokument;
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException) { }
                }

                //Přiřadí roky vydání + prefixy
                //v dokumenty[] uchovány serazeny dle přidávání do seznamu zdrojů bibliografie
                //Logika: Cyklem procházím dokumenty podle indexu; pokud dokument s daným indexem existuje,
                //vyberu ho a porovnám se všemi následujícími, pokud zdroj stejného autora jako byl vybraný
                //(pokud i stejný rok, zvýší jeho rok o prefix - logika vytvoření prefixu: 97 = 'a', 98 = 'b' ...), 
                //a zároveň škrtne vybranému - pokud se objeví alespoň jeden zdroj splňující podmínky,
                //tak škrtnutému také připíše prefix 'a'. Pokud dokument neexistuje, exit loop.

                int posledni = 0;
                // The first pass finds the last filled slot. With no entries, posledni stays 0 and
                // slot 0 is null, but the inner loop then runs zero times, so nothing is
                // dereferenced.
                int index;
                for (index = 0; index < dokumenty.Length; index++)
                {
                    if (dokumenty[index] != null) posledni = index;
                }
                for (index = 0; index < dokumenty.Length; index++)
                {
                    Dokument dokumentA = dokumenty[index];
                    if (index <= posledni)
                    {
                        int dokumentyStejneAutoriIndex = 0;
                        // Example: sources A, B and C share a first-author surname and the year
                        // 2010. At index 0, B gets (char)(97+1+0) = 'b', giving "2010b", C gets
                        // 'c', and A ends as "2010a". At index 1, B's "2010b" no longer equals C's
                        // "2010c", so nothing more changes.
                        for (int j = index + 1; j <= posledni; j++)
                        {
                            Dokument dokumentB = dokumenty[j];
                            // Two entries with the same tag are never grouped with each other.
                            if (dokumentA.kod != dokumentB.kod &&
                                dokumentA.autori[0].prijmeni == dokumentB.autori[0].prijmeni &&
                                dokumentA.rokVydani == dokumentB.rokVydani)
                            {
                                dokumentB.rokVydani += ((char)(97 + 1 + dokumentyStejneAutoriIndex++)).ToString();
                            }
                        }
                        if (dokumentyStejneAutoriIndex > 0) dokumentA.rokVydani += "a";
                    }
                }

                //Nastaví roky vydání + prefixy do bibliografie
                foreach (Source source in Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources)
                {
                    try
                    {
                        if (source["Year"] != null &&
                            source["Author/b:Author/b:NameList"] != null)
                        {
                            // Every stored entry is matched by tag, and Year is written only when
                            // it differs, so unchanged sources are left alone.
                            foreach (Dokument dokument in dokumenty)
                            {
                                if (dokument != null &&
                                    source.Tag == dokument.kod &&
                                    source["Year"] != dokument.rokVydani)
                                {
                                    source["Year"] = dokument.rokVydani;
                                }
                            }
                        }
                    }
                    catch (System.Runtime.InteropServices.COMException) { }
                }
            }

            // This runs for every style, after any renumbering.
            seznamStylu.styly[Properties.Settings.Default.vybranyStyl].ulozStyl();
            new TestPripojeni().logovani("akce=Aktualizace bibliografie&styl=" + seznamStylu.styly[Properties.Settings.Default.vybranyStyl].nazev);
            nastavStyl(pouzitNastaveni: true);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Only an empty string opens the login dialog, whose list and styles are then adopted. Any
        /// other value, null included, opens the logout dialog and resets the citation list.
        /// </summary>
        public void OnNastaveniButton(IRibbonControl control)
        {
            if (Properties.Settings.Default.kodUzivatele1 == "")
            {
                Nastaveni nastaveni = new Nastaveni();
                nastaveni.ShowDialog();
                seznam = nastaveni.seznam;
                seznamStylu.nactiStylyZeSettings();
            }
            else
            {
                new Odhlaseni().ShowDialog();
                seznam = new SeznamCitaci();
            }
            // Makes Word re-query the login label and the visibility callbacks.
            ribbon.Invalidate();
        }

        public void OnWWWButton(IRibbonControl control)
        {
            // Opens the site's home page in the default browser through the shell.
            System.Diagnostics.Process.Start("https://" + domena());
        }

        /// <summary>
        /// Downloads the list again, runs synchronizaceCitaci on it and refreshes the ribbon. It
        /// then performs the full bibliography update.
        /// </summary>
        public void OnSynchronizaceButton(IRibbonControl control)
        {
            if (new TestPripojeni().pripojeno("akce=Aktualizovat citace"))
            {
                seznam.nacteniCitaci(Properties.Settings.Default.kodUzivatele1);
                seznam.synchronizaceCitaci();
                ribbon.Invalidate();
                OnAktualizaceBibliografieButton(control);
            }
            else
            {
                MessageBox.Show("Seznam citací se nepodařilo aktualizovat.\nZkontrolujte, prosím, připojení počítače k internetu a nastavení brány firewall.", "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        public void OnLogoButton(IRibbonControl control)
        {
            Podpora podpora = new Podpora();
            podpora.ShowDialog();
        }

        public void OnFAQButton(IRibbonControl control)
        {
            System.Diagnostics.Process.Start("https://" + domena() + "/faq#word-ribbon");
        }

        public void OnVerzeButton(IRibbonControl control)
        {
            System.Diagnostics.Process.Start("https://" + domena() + "/nastroje#word-ribbon");
        }

        /// <summary>
        /// The logo and the web button each get a new Bitmap copied from the embedded logo; other
        /// controls get null and no image.
        /// </summary>
        public System.Drawing.Bitmap GetImage(IRibbonControl control)
        {
            switch (control.Id)
            {
                case "logo":
                    return new Bitmap(Citace.Properties.Resources.LogoLanteNia);
                case "wwwButton":
                    return new Bitmap(Citace.Properties.Resources.LogoLanteNia);
                default:
                    return null;
            }
        }

        /// <summary>
        /// One more than the style count, for the trailing entry that opens more styles.
        /// </summary>
        public int OnGetItemCount(IRibbonControl control)
        {
            return seznamStylu.pocetStylu() + 1;
        }

        /// <summary>
        /// Any index at or past the style count gets the label of that extra entry.
        /// </summary>
        public string OnGetItemLabel(IRibbonControl control, int index)
        {
            if (index >= seznamStylu.pocetStylu())
            {
                return "Další styly...";
            }
            else
            {
                return seznamStylu.nazevStylu(index);
            }
        }

        public int OnGetSelectedItemIndex(IRibbonControl control)
        {
            return Properties.Settings.Default.vybranyStyl;
        }

        public string OnGetNastaveniButtonLabel(IRibbonControl control)
        {
            if (!isUzivatelPrihlaseny())
            {
                return "Přihlásit se";
            }
            else
            {
                return "Přihlášen " + Settings.Default.jmenoUzivatele + " " + Settings.Default.prijmeniUzivatele;
            }
        }

        public bool UzivatelPrihlaseny(IRibbonControl control)
        {
            return isUzivatelPrihlaseny();
        }

        public bool RezimKompatibility(IRibbonControl control)
        {
            // True when the active document is in a compatibility mode older than Word 2007.
            return Globals.ThisAddIn.Application.ActiveDocument.CompatibilityMode < (int)WdCompatibilityMode.wdWord2007;
        }

        public bool NovejsiVerze(IRibbonControl control)
        {
            return new TestPripojeni().novejsiVerze();
        }

        /// <summary>
        /// Host used to build every web link in this class.
        /// </summary>
        private string domena()
        {
            return "www.zdroje-online.example";
        }

        /// <summary>
        /// A user counts as logged in when the stored user code is neither null nor empty.
        /// </summary>
        public bool isUzivatelPrihlaseny()
        {
            return Properties.Settings.Default.kodUzivatele1 != null && Properties.Settings.Default.kodUzivatele1 != "";
        }

        /// <summary>
        /// Alternates the style name between numbers 1 and 2, so each call assigns a name different
        /// from the one before. The counter flips before the assignment, so it changes even when
        /// the assignment throws and the exception is ignored.
        /// </summary>
        private void nastavStyl(bool pouzitNastaveni)
        {
            try
            {
                aktualniSouborStylu = (aktualniSouborStylu == 1) ? 2 : 1;
                Globals.ThisAddIn.Application.ActiveDocument.Bibliography.BibliographyStyle = "Styl " + aktualniSouborStylu + " LanteNia";
            }
            catch (Exception) { }
        }

        #region IRibbonExtensibility Members

        /// <summary>
        /// Returns the ribbon XML embedded in the assembly, or null when no resource has that name.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            return GetResourceText("Citace.Ribbon1.xml");
        }

        #endregion

        #region Ribbon Callbacks

        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
        {
            // Stored for the Invalidate calls made by the other callbacks.
            this.ribbon = ribbonUI;
            seznamStylu.nactiStylyZeSettings();
            // Clears the remembered folder, so the quote picker starts on all folders in each
            // session.
            Properties.Settings.Default.vybranaSlozka = "";
            nastavStyl(false);
        }
        #endregion

        #region Helpers

        /// <summary>
        /// Compares manifest resource names case-insensitively and returns the full text of the
        /// first match, or null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            Assembly asm = Assembly.GetExecutingAssembly();
            string[] resourceNames = asm.GetManifestResourceNames();
            for (int i = 0; i < resourceNames.Length; ++i)
            {
                if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                {
                    using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                    {
                        if (resourceReader != null)
                        {
                            return resourceReader.ReadToEnd();
                        }
                    }
                }
            }
            return null;
        }
        #endregion
    }
}

/*
 * Keeps an ordered list of Styl entries with index-based accessors. It round-trips the list
 * through two application settings. ulozStylyDoSettings writes all nazev values and all soubor
 * values as two semicolon-joined strings in list order. nactiStylyZeSettings rebuilds the list by
 * splitting both strings and pairing the items by position.
 */
using System;
using System.Collections.Generic;

namespace Citace
{
    public class SeznamStylu
    {
        const char oddelovac = ';';

        public List<Styl> styly = new List<Styl>();

        public int pocetStylu()
        {
            return styly.Count;
        }

        /// <summary>
        /// The index must lie in 0..pocetStylu()-1; outside it the List indexer throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public string nazevStylu(int index)
        {
            return styly[index].nazev;
        }

        public string urlStylu(int index)
        {
            return styly[index].soubor;
        }

        public void pridejStyl(string nazev, string soubor)
        {
            Styl styl = new Styl();
            styl.nazev = nazev;
            styl.soubor = soubor;
            pridejStyl(styl);
        }

        public void pridejStyl(Styl styl)
        {
            styly.Add(styl);
        }

        /// <summary>
        /// Uloží seznam stylů (v pořadí) do nastavení
        /// </summary>
        public void ulozStylyDoSettings()
        {
            List<string> nazvy = new List<string>();
            List<string> soubory = new List<string>();
            foreach (Styl styl in styly)
            {
                nazvy.Add(styl.nazev);
                soubory.Add(styl.soubor);
            }
            Properties.Settings.Default.nazvyStylu = string.Join(oddelovac.ToString(), nazvy);
            Properties.Settings.Default.urlStylu = string.Join(oddelovac.ToString(), soubory);
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Načte seznam stylů z nastavení
        /// </summary>
        public void nactiStylyZeSettings()
        {
            // Clearing first means an empty or null nazvyStylu setting leaves an empty list rather
            // than the previous entries.
            styly.Clear();
            string nazvy = Properties.Settings.Default.nazvyStylu;
            string soubory = Properties.Settings.Default.urlStylu;
            if (nazvy == null || nazvy == "")
                return;
            string[] nazvyPole = nazvy.Split(oddelovac);
            string[] souboryPole = soubory.Split(oddelovac);
            // Names and files are paired by position, and the loop stops at the shorter array; for
            // example, names "A;B;C" with files "a;b" load two styles, A/a and B/b.
            for (int i = 0; i < nazvyPole.Length && i < souboryPole.Length; i++)
                pridejStyl(nazvyPole[i], souboryPole[i]);
        }
    }
}

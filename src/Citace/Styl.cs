using System;
using System.IO;
using System.Net;

namespace Citace
{
    public class Styl
    {
        public string nazev = "";
        public string soubor = "";
        public string zkracenyNazev = "";

        //vraci zda styl odpovida hledanemu retezci (prazdny retezec odpovida vsem stylum)
        public bool odpovida(string retezec)
        {
            // Matching is a case-insensitive substring search on either the full or the short
            // name.
            return retezec == "" ||
                nazev.IndexOf(retezec, StringComparison.CurrentCultureIgnoreCase) >= 0 ||
                zkracenyNazev.IndexOf(retezec, StringComparison.CurrentCultureIgnoreCase) >= 0;
        }

        //stahne soubor stylu a ulozi ho pod obema nazvy, mezi kterymi Ribbon1.nastavStyl prepina
        public void ulozStyl()
        {
            byte[] data;
            using (WebClient klient = new WebClient())
            {
                // The file is downloaded before anything is written, so a failed download leaves
                // existing files untouched.
                data = klient.DownloadData("https://www.stylecatalog.example/styly/" + soubor + ".xsl");
            }
            string slozka = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Microsoft", "Bibliography", "Style");
            Directory.CreateDirectory(slozka);
            // Both files receive the same bytes and any previous content is overwritten.
            File.WriteAllBytes(Path.Combine(slozka, "Styl 1 LanteNia.xsl"), data);
            File.WriteAllBytes(Path.Combine(slozka, "Styl 2 LanteNia.xsl"), data);
        }
    }
}

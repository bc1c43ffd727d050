/*
 * Holds text and strana strings, both empty by default, and a Dokument reference that starts null.
 */
namespace Citace
{
    public class Citat
    {
        public string text = "";
        public string strana = "";
        public Dokument dokument;
    }
}

/*
 * Plain data holder with two public strings, jmeno and prijmeni, both empty by default.
 */
namespace Citace
{
    public class Autor
    {
        public string jmeno = "";
        public string prijmeni = "";
    }
}

// Stand-in for Microsoft Word: the program's start.
//   Word.exe [--server http://127.0.0.1:8750] [--compatibility 15]
using System;

namespace Word
{
    public static class Program
    {
        [STAThread]
        public static void Main(string[] args)
        {
            string server = "http://127.0.0.1:8750";
            int compatibility = 15;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--server")
                    server = args[i + 1];
                else if (args[i] == "--compatibility")
                    compatibility = int.Parse(args[i + 1]);
            }
            Redirect.To(server);
            Host host = new Host(new WordDocument(compatibility));
            System.Windows.Forms.Application.Run(new RibbonWindow(host.Application, host.Ribbon()));
        }
    }
}

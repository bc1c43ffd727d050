// Stands in for the add-in's web services (ribbon-service, bibliography, stylecatalog): serves them
// on 127.0.0.1 from a data folder. Every account is answered as not active (ucet="neaktivni"):
// only OznacAktivni, called by a test's own code, marks one code as active.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace Server
{
    public class Server
    {
        public const int VychoziPort = 8750;

        private readonly string slozkaDat;
        private readonly HttpListener listener = new HttpListener();
        private readonly HashSet<string> aktivniKody = new HashSet<string>();

        public Server(string slozkaDat, int port)
        {
            this.slozkaDat = slozkaDat;
            Adresa = "http://127.0.0.1:" + port;
            listener.Prefixes.Add(Adresa + "/");
        }

        public string Adresa { get; private set; }

        public void OznacAktivni(string kod)
        {
            lock (aktivniKody)
                aktivniKody.Add(kod);
        }

        public void Spust()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext kontext;
                    try { kontext = listener.GetContext(); }
                    catch (HttpListenerException) { return; }
                    catch (ObjectDisposedException) { return; }
                    Odpovez(kontext);
                }
            }) { IsBackground = true }.Start();
        }

        public void Zastav()
        {
            listener.Close();
        }

        private void Odpovez(HttpListenerContext kontext)
        {
            string cesta = Uri.UnescapeDataString(kontext.Request.Url.AbsolutePath);
            byte[] telo = null;
            string typ = "text/xml; charset=utf-8";
            if (cesta == "/ribbon")
            {
                Console.WriteLine("ribbon: " + Uri.UnescapeDataString(kontext.Request.Url.Query.TrimStart('?')));
                telo = Encoding.UTF8.GetBytes("OK");
                typ = "text/plain";
            }
            else if (cesta.StartsWith("/citaceXML/"))
            {
                telo = Encoding.UTF8.GetBytes(Ucet(cesta.Substring("/citaceXML/".Length)));
            }
            else if (cesta == "/styly.xml" || (cesta.StartsWith("/styly/") && cesta.EndsWith(".xsl")))
            {
                string soubor = Path.Combine(slozkaDat, cesta.TrimStart('/'));
                if (File.Exists(soubor))
                    telo = File.ReadAllBytes(soubor);
            }
            kontext.Response.StatusCode = telo == null ? 404 : 200;
            kontext.Response.ContentType = typ;
            if (telo != null)
                kontext.Response.OutputStream.Write(telo, 0, telo.Length);
            kontext.Response.Close();
        }

        // Účet a jeho citace; neznámý kód dostane <citace/> bez uživatele
        private string Ucet(string kod)
        {
            string soubor = Path.Combine(slozkaDat, "ucty", kod + ".xml");
            if (kod == "" || !File.Exists(soubor))
                return "<citace/>";
            XmlDocument doc = new XmlDocument();
            doc.Load(soubor);
            XmlElement uzivatel = (XmlElement)doc.SelectSingleNode("/citace/uzivatel");
            if (uzivatel != null)
            {
                bool aktivni;
                lock (aktivniKody)
                    aktivni = aktivniKody.Contains(kod);
                uzivatel.SetAttribute("ucet", aktivni ? "aktivni" : "neaktivni");
            }
            return doc.OuterXml;
        }

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : VychoziPort;
            string data = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
            Server server = new Server(data, port);
            server.Spust();
            Console.WriteLine("Služby běží na " + server.Adresa + " (data: " + data + ")");
            Thread.Sleep(Timeout.Infinite);
        }
    }
}

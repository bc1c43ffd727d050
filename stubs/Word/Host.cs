// Stand-in for Microsoft Word: loads the add-in as Word does (VSTO factory, host services) and
// points the add-in's three https hosts at the web services stand-in.
using System;
using System.Net;
using Citace;
using Microsoft.Office.Tools.Word;

namespace Word
{
    public class Host : IServiceProvider
    {
        public readonly WordApplication Application;
        public readonly ThisAddIn AddIn;

        public Host(WordDocument document)
        {
            Application = new WordApplication(document);
            AddIn = new ThisAddIn(new ApplicationFactory(), this);
            AddIn.Start();
        }

        /// <summary>The ribbon object that the add-in gives Word (IRibbonExtensibility).</summary>
        public object Ribbon() => AddIn.GetRibbonExtensibilityObject();

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Microsoft.Office.Interop.Word.Application) ? Application : null;
        }
    }

    /// <summary>Sends the requests for the add-in's hosts to the web services stand-in.</summary>
    public class Redirect : IWebRequestCreate
    {
        public static readonly string[] Hosts = { "https://ribbon-service.example/", "https://www.bibliography.example/", "https://www.stylecatalog.example/" };
        private readonly string address;

        private Redirect(string address)
        {
            this.address = address.TrimEnd('/');
        }

        public static void To(string address)
        {
            foreach (string host in Hosts)
                WebRequest.RegisterPrefix(host, new Redirect(address));
        }

        public WebRequest Create(Uri uri)
        {
            return WebRequest.CreateDefault(new Uri(address + uri.PathAndQuery));
        }
    }
}

/*
 * Tests of how the add-in's ribbon starts in the Word host. The first test parses the ribbon XML
 * that Ribbon1 returns and checks both ways that every "on" or "get" callback named in the XML is
 * a public method of Ribbon1 with the parameters Office passes. The other tests open an Okno in
 * different compatibility modes, signed in or not, and read the ribbon controls' visibility,
 * enabled state, images and style list.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using Microsoft.Office.Core;
using Xunit;

namespace Citace.Tests
{
    public class StartTests
    {
        [Fact]
        public void RibbonXmlNamesEveryCallbackOfRibbon1WithTheParametersOfficePasses()
        {
            object ribbon = Prostredi.Host.Ribbon();
            // GetCustomUI is called with the ribbon ID of a Word document window.
            XElement ui = XElement.Parse(((IRibbonExtensibility)ribbon).GetCustomUI("Microsoft.Word.Document"));
            // This is the 2009/07 customUI schema namespace, the one that newer Office versions
            // read.
            Assert.Equal("http://schemas.microsoft.com/office/2009/07/customui", ui.Name.NamespaceName);

            // Every element, the root included, is searched, and each attribute whose name begins
            // with "on" or "get" is kept as element, attribute and method name.
            var volani = ui.DescendantsAndSelf().SelectMany(e => e.Attributes()
                .Where(a => a.Name.LocalName.StartsWith("on") || a.Name.LocalName.StartsWith("get"))
                .Select(a => new { prvek = e.Name.LocalName, atribut = a.Name.LocalName, metoda = a.Value })).ToList();
            foreach (var v in volani)
            {
                // For example, a dropDown's onAction needs (IRibbonControl, string, int),
                // getItemLabel needs (IRibbonControl, int), and a button's onAction or getLabel
                // needs only IRibbonControl.
                Type[] ocekavane =
                    v.atribut == "onLoad" ? new[] { typeof(IRibbonUI) } :
                    v.atribut == "getItemLabel" ? new[] { typeof(IRibbonControl), typeof(int) } :
                    v.atribut == "onAction" && v.prvek == "dropDown" ? new[] { typeof(IRibbonControl), typeof(string), typeof(int) } :
                    new[] { typeof(IRibbonControl) };
                // GetMethod matches the exact parameter types, and the failure message names the
                // element, the attribute and the method.
                Assert.True(typeof(Ribbon1).GetMethod(v.metoda, ocekavane) != null, v.prvek + " " + v.atribut + "=" + v.metoda);
            }

            // every callback of Ribbon1 is reachable from the XML
            var callbacky = typeof(Ribbon1).GetMethods(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)
                .Where(m => m.GetParameters().Length > 0 && (m.GetParameters()[0].ParameterType == typeof(IRibbonControl) || m.GetParameters()[0].ParameterType == typeof(IRibbonUI)))
                .Select(m => m.Name);
            // Callbacks are public instance methods declared on Ribbon1 whose first parameter is
            // IRibbonControl or IRibbonUI, and Except leaves any that the XML never names.
            Assert.Empty(callbacky.Except(volani.Select(v => v.metoda)));
        }

        [Fact]
        public void WordLoadsTheAddInAndTheRibbonRunsAgainstTheDocument()
        {
            // Mode 11 is a compatibility mode, and the ribbon shows its indicator only then, as
            // the mode 15 window shows below.
            using (Okno okno = new Okno(rezim: 11, prihlasit: false))
            {
                // Ribbon_Load: the first switch of the bibliography style
                Assert.Equal("Styl 2 LanteNia", okno.Dokument.Bib.BibliographyStyle);
                Assert.True(okno.Prvek("rezimKompatibility").Visible);
                Assert.Equal("Přihlásit se", okno.Prvek("nastaveniButton").Text);
            }
            using (Okno okno = new Okno(rezim: 15, prihlasit: false))
                Assert.False(okno.Prvek("rezimKompatibility").Visible);
        }

        [Fact]
        public void TheRibbonFollowsTheSignedInUser()
        {
            using (Okno okno = new Okno(prihlasit: false))
            {
                // With no one signed in, the insert buttons are disabled and the version button is
                // hidden.
                Assert.False(okno.Prvek("textButton").Enabled);
                Assert.False(okno.Prvek("citatButton").Enabled);
                Assert.False(okno.Prvek("verzeButton").Visible);
                ComboBox styly = (ComboBox)okno.Prvek("stylDropDown");
                // Signed out, the style list holds only the entry that opens more styles.
                Assert.Equal(new[] { "Další styly..." }, styly.Items.Cast<string>());
            }
            using (Okno okno = new Okno())
            {
                Assert.True(okno.Prvek("textButton").Enabled);
                Assert.True(okno.Prvek("synchronizaceButton").Enabled);
                // the account says 4.1.0, the add-in is 4.0.6
                Assert.True(okno.Prvek("verzeButton").Visible);
                ComboBox styly = (ComboBox)okno.Prvek("stylDropDown");
                // The account's three styles come first, in saved order, with the entry for more
                // styles always last.
                Assert.Equal(new[] { "ČSN ISO 690", "ČSN ISO 690 (poznámky pod čarou)", "APA 7", "Další styly..." }, styly.Items.Cast<string>());
                Assert.Equal(0, styly.SelectedIndex);
                Assert.NotNull(((Button)okno.Prvek("logo")).Image);
                Assert.NotNull(((Button)okno.Prvek("wwwButton")).Image);
            }
        }
    }
}

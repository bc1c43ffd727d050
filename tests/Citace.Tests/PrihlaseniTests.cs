/*
 * Tests of signing in and out through the settings dialog, and of the support dialog opened by the
 * logo. Prihlas builds one step for Okno.Klik: it checks that the opened form is Nastaveni, types
 * a code into kodUzivatele and presses the sign-in button. The tests then read the captions of any
 * message boxes, the ribbon's button states and the saved settings.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Citace.Properties;
using Xunit;

namespace Citace.Tests
{
    public class PrihlaseniTests
    {
        /// <summary>
        /// When dialog is given, the step stores the form in its first element so the test can
        /// inspect the dialog after Klik returns.
        /// </summary>
        private static Action<Form> Prihlas(string kod, Nastaveni[] dialog = null) => form =>
        {
            Assert.IsType<Nastaveni>(form);
            if (dialog != null)
                dialog[0] = (Nastaveni)form;
            form.Prvek<TextBox>("kodUzivatele").Text = kod;
            form.Stiskni("prihlasitButton");
        };

        [Fact]
        public void SignInWithAnActiveAccountLoadsTheCitationsAndTheUser()
        {
            using (Okno okno = new Okno(prihlasit: false))
            {
                Nastaveni[] dialog = new Nastaveni[1];
                // A successful sign-in shows no message box, so the list of captions is empty.
                Assert.Empty(okno.Klik("nastaveniButton", Prihlas(Prostredi.Kod, dialog)));
                // The dialog hides itself after a successful sign-in.
                Assert.False(dialog[0].Visible);
                Assert.Equal("Přihlášen Jana Dvořáková", okno.Prvek("nastaveniButton").Text);
                Assert.True(okno.Prvek("textButton").Enabled);
                // These are the counts of documents and quotes that the sample account yields.
                Assert.Equal(9, dialog[0].seznam.dokumenty.Length);
                Assert.Equal(3, dialog[0].seznam.citaty.Length);
                Assert.Equal("jana.dvorakova@example.org", Settings.Default.emailUzivatele);
                // The account's style names are saved as one string separated by semicolons.
                Assert.Equal("ČSN ISO 690;ČSN ISO 690 (poznámky pod čarou);APA 7", Settings.Default.nazvyStylu);
            }
        }

        [Fact]
        public void AWrongCodeOrAnInactiveAccountSignsNobodyIn()
        {
            // The sample account is copied under the code neaktivni; Prostredi marks only Kod
            // active, so this copy signs in as an inactive account.
            File.Copy(Prostredi.Ucet, Path.Combine(Prostredi.Data, "ucty", "neaktivni.xml"), true);
            using (Okno okno = new Okno(prihlasit: false))
            {
                // the dialog stays open for another try; the steps' helper closes it
                Assert.Equal(new[] { "Přihlášení se nezdařilo" }, okno.Klik("nastaveniButton", Prihlas("spatny-kod")));
                Assert.Equal(new[] { "Neaktivní účet Citace PRO" }, okno.Klik("nastaveniButton", Prihlas("neaktivni")));
                // After both failures the saved code is still the empty default.
                Assert.Equal("", Settings.Default.kodUzivatele1);
                Assert.Equal("Přihlásit se", okno.Prvek("nastaveniButton").Text);
                Assert.False(okno.Prvek("textButton").Enabled);
            }
        }

        [Fact]
        public void SignOutClearsTheUserOnlyWithTheButton()
        {
            using (Okno okno = new Okno())
            {
                // Okno signs in by default, so the dialog shows the user's name; this step leaves
                // the dialog open, and Obsluz closes it because no step remains.
                okno.Klik("nastaveniButton", form => Assert.Contains("Jana Dvořáková", form.Prvek<Label>("uzivatelLabel").Text));
                // Closing the dialog this way does not sign the user out.
                Assert.Equal(Prostredi.Kod, Settings.Default.kodUzivatele1);

                okno.Klik("nastaveniButton", form => form.Stiskni("odhlasitButton"));
                Assert.Equal("", Settings.Default.kodUzivatele1);
                Assert.Equal("", Settings.Default.jmenoUzivatele);
                Assert.Equal("Přihlásit se", okno.Prvek("nastaveniButton").Text);
                Assert.False(okno.Prvek("textButton").Enabled);
            }
        }

        [Fact]
        public void SupportShowsTheVersionAndTheNewerOne()
        {
            using (Okno okno = new Okno())
                okno.Klik("logo", form =>
                {
                    // The label gives the add-in's own version and the newer one offered by the
                    // account.
                    Assert.Equal("Verze doplňku: 4.0.6 (nová verze 4.1.0 je k dispozici)", form.Prvek<Label>("verzeLabel").Text);
                    Assert.NotNull(form.Prvek<PictureBox>("logo").Image);
                    form.Stiskni("zavritButton");
                });
        }
    }
}

/*
 * A small dialog takes a typed code, trims it and passes it to the public seznam field's
 * nacteniCitaci, showing a wait cursor during that call. Enter triggers the same handler because
 * the button is the form's AcceptButton. The dialog closes only if kodUzivatele1 in the
 * application settings is non-empty after the call. Otherwise it stays open for another attempt,
 * and callers read whatever was loaded from seznam.
 */
using System;
using System.Windows.Forms;

namespace Citace
{
    public class Nastaveni : Form
    {
        public SeznamCitaci seznam = new SeznamCitaci();

        private System.ComponentModel.IContainer components = null;
        private Label label1;
        private TextBox kodUzivatele;
        private Button prihlasitButton;

        public Nastaveni()
        {
            InitializeComponent();
        }

        private void prihlasitButton_Click(object sender, EventArgs e)
        {
            Cursor.Current = Cursors.WaitCursor;
            seznam.nacteniCitaci(kodUzivatele.Text.Trim());
            Cursor.Current = Cursors.Default;

            // Přihlášení proběhlo, pokud je kód uložen v nastavení
            if (Properties.Settings.Default.kodUzivatele1 != null && Properties.Settings.Default.kodUzivatele1 != "")
            {
                Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.kodUzivatele = new System.Windows.Forms.TextBox();
            this.prihlasitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(360, 30);
            this.label1.TabIndex = 0;
            this.label1.Text = "Zadejte kód uživatele, který najdete ve svém účtu na www.zdroje-online.example:";
            // 
            // kodUzivatele
            // 
            this.kodUzivatele.Location = new System.Drawing.Point(15, 48);
            this.kodUzivatele.Name = "kodUzivatele";
            this.kodUzivatele.Size = new System.Drawing.Size(260, 20);
            this.kodUzivatele.TabIndex = 1;
            // 
            // prihlasitButton
            // 
            this.prihlasitButton.Location = new System.Drawing.Point(288, 46);
            this.prihlasitButton.Name = "prihlasitButton";
            this.prihlasitButton.Size = new System.Drawing.Size(84, 23);
            this.prihlasitButton.TabIndex = 2;
            this.prihlasitButton.Text = "Přihlásit";
            this.prihlasitButton.UseVisualStyleBackColor = true;
            this.prihlasitButton.Click += new System.EventHandler(this.prihlasitButton_Click);
            // 
            // Nastaveni
            // 
            this.AcceptButton = this.prihlasitButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 84);
            this.Controls.Add(this.prihlasitButton);
            this.Controls.Add(this.kodUzivatele);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Nastaveni";
            this.Text = "Přihlášení";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}

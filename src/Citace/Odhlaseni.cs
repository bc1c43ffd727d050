/*
 * A dialog shows four user values read from Properties.Settings.Default: jmeno, prijmeni, email
 * and instituce. Its button empties those values together with kodUzivatele1 and ucetUzivatele,
 * saves the settings and closes. Clearing kodUzivatele1 makes the close condition in Nastaveni
 * fail until something sets that setting again.
 */
using System;
using System.Windows.Forms;

namespace Citace
{
    public class Odhlaseni : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label uzivatelLabel;
        private Button odhlasitButton;

        public Odhlaseni()
        {
            InitializeComponent();
            // The text is built once here, so settings changed while the form is open are not
            // shown, and a null setting concatenates as empty text.
            uzivatelLabel.Text = "Přihlášen: " + Properties.Settings.Default.jmenoUzivatele + " " + Properties.Settings.Default.prijmeniUzivatele +
                "\n" + Properties.Settings.Default.emailUzivatele +
                "\n" + Properties.Settings.Default.instituceUzivatele;
        }

        private void odhlasitButton_Click(object sender, EventArgs e)
        {
            Properties.Settings.Default.kodUzivatele1 = "";
            Properties.Settings.Default.jmenoUzivatele = "";
            Properties.Settings.Default.prijmeniUzivatele = "";
            Properties.Settings.Default.emailUzivatele = "";
            Properties.Settings.Default.ucetUzivatele = "";
            Properties.Settings.Default.instituceUzivatele = "";
            // Save persists the emptied values so they survive a restart, not just this session.
            Properties.Settings.Default.Save();
            Close();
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
            this.uzivatelLabel = new System.Windows.Forms.Label();
            this.odhlasitButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // uzivatelLabel
            // 
            this.uzivatelLabel.Location = new System.Drawing.Point(12, 12);
            this.uzivatelLabel.Name = "uzivatelLabel";
            this.uzivatelLabel.Size = new System.Drawing.Size(360, 52);
            this.uzivatelLabel.TabIndex = 0;
            // 
            // odhlasitButton
            // 
            this.odhlasitButton.Location = new System.Drawing.Point(288, 70);
            this.odhlasitButton.Name = "odhlasitButton";
            this.odhlasitButton.Size = new System.Drawing.Size(84, 23);
            this.odhlasitButton.TabIndex = 1;
            this.odhlasitButton.Text = "Odhlásit";
            this.odhlasitButton.UseVisualStyleBackColor = true;
            this.odhlasitButton.Click += new System.EventHandler(this.odhlasitButton_Click);
            // 
            // Odhlaseni
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(384, 105);
            this.Controls.Add(this.odhlasitButton);
            this.Controls.Add(this.uzivatelLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Odhlaseni";
            this.Text = "Odhlášení";
            this.ResumeLayout(false);
        }
    }
}

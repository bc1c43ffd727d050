/*
 * An information dialog is filled once at construction. It shows a logo from the project resources
 * and a version line built from a fresh TestPripojeni's getVerze and textAktualizace. A system
 * line comes from the same object's getSystemInfo. The web line is fixed text, and the button only
 * closes the form.
 */
using System;
using System.Windows.Forms;

namespace Citace
{
    public class Podpora : Form
    {
        private System.ComponentModel.IContainer components = null;
        private PictureBox logo;
        private Label verzeLabel;
        private Label systemLabel;
        private Label webLabel;
        private Button zavritButton;

        public Podpora()
        {
            InitializeComponent();
            TestPripojeni testPripojeni = new TestPripojeni();
            logo.Image = Properties.Resources.LogoLanteNia;
            verzeLabel.Text = "Verze doplňku: " + testPripojeni.getVerze() + " " + testPripojeni.textAktualizace();
            systemLabel.Text = "Systém: " + testPripojeni.getSystemInfo();
        }

        private void zavritButton_Click(object sender, EventArgs e)
        {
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
            this.logo = new System.Windows.Forms.PictureBox();
            this.verzeLabel = new System.Windows.Forms.Label();
            this.systemLabel = new System.Windows.Forms.Label();
            this.webLabel = new System.Windows.Forms.Label();
            this.zavritButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.logo)).BeginInit();
            this.SuspendLayout();
            // 
            // logo
            // 
            this.logo.Location = new System.Drawing.Point(12, 12);
            this.logo.Name = "logo";
            this.logo.Size = new System.Drawing.Size(64, 64);
            this.logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.logo.TabIndex = 0;
            this.logo.TabStop = false;
            // 
            // verzeLabel
            // 
            this.verzeLabel.Location = new System.Drawing.Point(88, 12);
            this.verzeLabel.Name = "verzeLabel";
            this.verzeLabel.Size = new System.Drawing.Size(380, 20);
            this.verzeLabel.TabIndex = 1;
            // 
            // systemLabel
            // 
            this.systemLabel.Location = new System.Drawing.Point(88, 34);
            this.systemLabel.Name = "systemLabel";
            this.systemLabel.Size = new System.Drawing.Size(380, 20);
            this.systemLabel.TabIndex = 2;
            // 
            // webLabel
            // 
            this.webLabel.Location = new System.Drawing.Point(88, 56);
            this.webLabel.Name = "webLabel";
            this.webLabel.Size = new System.Drawing.Size(380, 20);
            this.webLabel.TabIndex = 3;
            this.webLabel.Text = "Podpora a nápověda: www.zdroje-online.example";
            // 
            // zavritButton
            // 
            this.zavritButton.Location = new System.Drawing.Point(393, 84);
            this.zavritButton.Name = "zavritButton";
            this.zavritButton.Size = new System.Drawing.Size(75, 23);
            this.zavritButton.TabIndex = 4;
            this.zavritButton.Text = "Zavřít";
            this.zavritButton.UseVisualStyleBackColor = true;
            this.zavritButton.Click += new System.EventHandler(this.zavritButton_Click);
            // 
            // Podpora
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 119);
            this.Controls.Add(this.zavritButton);
            this.Controls.Add(this.webLabel);
            this.Controls.Add(this.systemLabel);
            this.Controls.Add(this.verzeLabel);
            this.Controls.Add(this.logo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Podpora";
            this.Text = "Podpora doplňku Citace";
            ((System.ComponentModel.ISupportInitialize)(this.logo)).EndInit();
            this.ResumeLayout(false);
        }
    }
}

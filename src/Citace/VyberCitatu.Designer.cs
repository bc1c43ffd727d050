namespace Citace
{
    partial class VyberCitatu
    {
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VyberCitatu));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.vlozitButton = new System.Windows.Forms.Button();
            this.textBoxHledat = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.slozkaComboBox = new System.Windows.Forms.ComboBox();
            this.zpetButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
            this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(13, 43);
            this.dataGridView1.Margin = new System.Windows.Forms.Padding(1);
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.RowHeadersVisible = false;
            this.dataGridView1.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dataGridView1.Size = new System.Drawing.Size(760, 322);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1CellDoubleClick);
            // 
            // vlozitButton
            // 
            this.vlozitButton.Location = new System.Drawing.Point(12, 376);
            this.vlozitButton.Name = "vlozitButton";
            this.vlozitButton.Size = new System.Drawing.Size(75, 23);
            this.vlozitButton.TabIndex = 1;
            this.vlozitButton.Text = "Vybrat";
            this.vlozitButton.UseVisualStyleBackColor = true;
            this.vlozitButton.Click += new System.EventHandler(this.vlozitButton_Click);
            // 
            // textBoxHledat
            // 
            this.textBoxHledat.Location = new System.Drawing.Point(85, 14);
            this.textBoxHledat.Name = "textBoxHledat";
            this.textBoxHledat.Size = new System.Drawing.Size(185, 20);
            this.textBoxHledat.TabIndex = 2;
            this.textBoxHledat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHledat_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 17);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "Hledat citaci:";
            // 
            // slozkaComboBox
            // 
            this.slozkaComboBox.FormattingEnabled = true;
            this.slozkaComboBox.Location = new System.Drawing.Point(302, 13);
            this.slozkaComboBox.Name = "slozkaComboBox";
            this.slozkaComboBox.Size = new System.Drawing.Size(121, 21);
            this.slozkaComboBox.TabIndex = 4;
            this.slozkaComboBox.SelectedIndexChanged += new System.EventHandler(this.slozkaComboBox_SelectedIndexChanged);
            // 
            // zpetButton
            // 
            this.zpetButton.Location = new System.Drawing.Point(698, 12);
            this.zpetButton.Name = "zpetButton";
            this.zpetButton.Size = new System.Drawing.Size(75, 23);
            this.zpetButton.TabIndex = 5;
            this.zpetButton.Text = "Zpět";
            this.zpetButton.UseVisualStyleBackColor = true;
            this.zpetButton.Visible = false;
            this.zpetButton.Click += new System.EventHandler(this.ZpetButton_Click);
            // 
            // VyberCitatu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.zpetButton);
            this.Controls.Add(this.slozkaComboBox);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHledat);
            this.Controls.Add(this.vlozitButton);
            this.Controls.Add(this.dataGridView1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "VyberCitatu";
            this.Text = "Výběr citátu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VyberCitatu_Closing);
            this.Load += new System.EventHandler(this.VyberCitatu_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Button vlozitButton;
        private System.Windows.Forms.TextBox textBoxHledat;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox slozkaComboBox;
        private System.Windows.Forms.Button zpetButton;
    }
}

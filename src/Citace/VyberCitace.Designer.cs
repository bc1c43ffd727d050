namespace Citace
{
    partial class VyberCitace
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VyberCitace));
            this.buttonVlozit = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.dataSet1 = new System.Data.DataSet();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.textBoxHledat = new System.Windows.Forms.TextBox();
            this.slozkaComboBox = new System.Windows.Forms.ComboBox();
            this.buttonAktualizovat = new System.Windows.Forms.Button();
            this.kompatibilitaText = new System.Windows.Forms.Label();
            this.ikona = new System.Windows.Forms.PictureBox();
            this.seznamCitaciBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ikona)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.seznamCitaciBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonVlozit
            // 
            this.buttonVlozit.Location = new System.Drawing.Point(13, 375);
            this.buttonVlozit.Margin = new System.Windows.Forms.Padding(2);
            this.buttonVlozit.Name = "buttonVlozit";
            this.buttonVlozit.Size = new System.Drawing.Size(56, 24);
            this.buttonVlozit.TabIndex = 3;
            this.buttonVlozit.Text = "Vložit";
            this.buttonVlozit.UseVisualStyleBackColor = true;
            this.buttonVlozit.Click += new System.EventHandler(this.buttonVlozitClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(10, 17);
            this.label1.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(69, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Hledat citaci:";
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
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
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(760, 322);
            this.dataGridView1.TabIndex = 2;
            this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1CellClick);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1CellDoubleClick);
            // 
            // textBoxHledat
            // 
            this.textBoxHledat.Location = new System.Drawing.Point(85, 14);
            this.textBoxHledat.Margin = new System.Windows.Forms.Padding(2);
            this.textBoxHledat.Name = "textBoxHledat";
            this.textBoxHledat.Size = new System.Drawing.Size(185, 20);
            this.textBoxHledat.TabIndex = 1;
            this.textBoxHledat.KeyUp += new System.Windows.Forms.KeyEventHandler(this.textBoxHledat_KeyUp);
            // 
            // slozkaComboBox
            // 
            this.slozkaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.slozkaComboBox.FormattingEnabled = true;
            this.slozkaComboBox.Location = new System.Drawing.Point(297, 14);
            this.slozkaComboBox.Name = "slozkaComboBox";
            this.slozkaComboBox.Size = new System.Drawing.Size(109, 21);
            this.slozkaComboBox.TabIndex = 5;
            this.slozkaComboBox.SelectedIndexChanged += new System.EventHandler(this.slozkaComboBox_SelectedIndexChanged);
            // 
            // buttonAktualizovat
            // 
            this.buttonAktualizovat.Location = new System.Drawing.Point(698, 12);
            this.buttonAktualizovat.Name = "buttonAktualizovat";
            this.buttonAktualizovat.Size = new System.Drawing.Size(75, 23);
            this.buttonAktualizovat.TabIndex = 6;
            this.buttonAktualizovat.Text = "Aktualizovat";
            this.buttonAktualizovat.UseVisualStyleBackColor = true;
            this.buttonAktualizovat.Click += new System.EventHandler(this.buttonAktualizovat_Click);
            // 
            // kompatibilitaText
            // 
            this.kompatibilitaText.AutoSize = true;
            this.kompatibilitaText.Location = new System.Drawing.Point(144, 381);
            this.kompatibilitaText.Name = "kompatibilitaText";
            this.kompatibilitaText.Size = new System.Drawing.Size(553, 13);
            this.kompatibilitaText.TabIndex = 7;
            this.kompatibilitaText.Text = "Režim kompatibility. Přeuložte dokument do formátu DOCX, abyste mohli plně využívat funkce doplňku Citace PRO.";
            this.kompatibilitaText.Visible = false;
            // 
            // ikona
            // 
            this.ikona.Location = new System.Drawing.Point(111, 370);
            this.ikona.Name = "ikona";
            this.ikona.Size = new System.Drawing.Size(32, 32);
            this.ikona.TabIndex = 8;
            this.ikona.TabStop = false;
            this.ikona.Visible = false;
            // 
            // seznamCitaciBindingSource
            // 
            this.seznamCitaciBindingSource.DataSource = typeof(SeznamCitaci);
            // 
            // VyberCitace
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 411);
            this.Controls.Add(this.ikona);
            this.Controls.Add(this.kompatibilitaText);
            this.Controls.Add(this.buttonAktualizovat);
            this.Controls.Add(this.slozkaComboBox);
            this.Controls.Add(this.textBoxHledat);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.buttonVlozit);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VyberCitace";
            this.Text = "Vložení citace";
            this.Load += new System.EventHandler(this.VyberCitace_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.VyberCitace_Closing);
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ikona)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.seznamCitaciBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button buttonVlozit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.BindingSource seznamCitaciBindingSource;
        private System.Data.DataSet dataSet1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.TextBox textBoxHledat;
        private System.Windows.Forms.ComboBox slozkaComboBox;
        private System.Windows.Forms.Button buttonAktualizovat;
        private System.Windows.Forms.Label kompatibilitaText;
        private System.Windows.Forms.PictureBox ikona;
    }
}

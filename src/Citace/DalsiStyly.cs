/*
 * A form for choosing up to 30 citation styles from a catalogue downloaded as XML. The constructor
 * loads the saved selection, reads every catalogue entry into the styly array, and fills two
 * grids: the left one is filtered by the search box and the right one shows the chosen styles.
 * Each left-grid row keeps the style's position in styly in a hidden ID column, so filtering and
 * sorting never break the lookup. Adding and removing keep zvoleneStylyDataTable and
 * seznamStylu.styly in the same order, and each change saves the list and updates the vybranyStyl
 * setting.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using System.Xml;

namespace Citace
{
	public class DalsiStyly : Form
	{
		/// <summary>
		/// Upper bound on chosen styles, checked in pridatStyl against seznamStylu.pocetStylu().
		/// </summary>
		const int limitStylu = 30;

		int puvodniStyl;
		/// <summary>
		/// The full catalogue in XML order; the ID column of the left grid indexes into this array.
		/// </summary>
		Styl[] styly = new Styl[0];

		/// <summary>
		/// Backs the left grid with columns name, abbreviation, file and ID, and is rebuilt on
		/// every filter.
		/// </summary>
		System.Data.DataTable dataTable = new System.Data.DataTable();
		/// <summary>
		/// Backs the right grid with one row per entry of seznamStylu.styly in the same order,
		/// which odebratStyl relies on when it removes both by the same index.
		/// </summary>
		System.Data.DataTable zvoleneStylyDataTable = new System.Data.DataTable();

		SeznamStylu seznamStylu = new SeznamStylu();

		private System.ComponentModel.IContainer components = null;
		private Label label1;
		private DataGridView dataGridView1;
		private TextBox retezec;
		private Button pridat;
		private DataGridView zvoleneStyly;
		private Button hotovoButton;
		private Button odebratButton;

		public DalsiStyly()
		{
			// Vybrané styly se načítají ze souboru pokud existuje
			seznamStylu.nactiStylyZeSettings();

			// z důvodů, že nově vložený styl se musí obratem aktivovat
			puvodniStyl = Properties.Settings.Default.vybranyStyl;

			// Seznam všech dostupných stylů			
			this.dataTable.Columns.Add("Dostupné styly", typeof(string));
			this.dataTable.Columns.Add("Zkratka", typeof(string));
			this.dataTable.Columns.Add("Soubor", typeof(string));
			// Column 3 is read back by pridatStyl as the index into styly.
			this.dataTable.Columns.Add("ID", typeof(Int32));

			// Seznam vybraných stylů
			this.zvoleneStylyDataTable.Columns.Add("Vybrané styly", typeof(string));

			XmlDocument xmldoc = new XmlDocument();
			try
			{
				// If the download throws a WebException, the document stays empty, so no styles
				// are read and the left grid starts empty.
				xmldoc.Load("https://www.stylecatalog.example/styly.xml");
			}
			catch (WebException)
			{
				MessageBox.Show("Seznam stylů se nepodařilo načíst.\nZkontrolujte, prosím, připojení počítače k internetu a nastavení brány firewall.", "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			XmlNodeList nodes = xmldoc.SelectNodes("/citacecom/styly/styl");
			// Sized to the node count so that i fills every slot exactly once.
			styly = new Styl[nodes.Count];

			int i = 0;

			foreach (XmlNode node in nodes)
			{
				Styl styl = new Styl();
				// Every styl element must carry the nazev, soubor and zkracenyNazev attributes.
				styl.nazev = node.Attributes["nazev"].Value;
				styl.soubor = node.Attributes["soubor"].Value;
				styl.zkracenyNazev = node.Attributes["zkracenyNazev"].Value;
				styly[i++] = styl;
			}

			// The grids and buttons are created here, so they cannot be used before this call.
			InitializeComponent();

			// Načtení dostupných stylů
			dataGridView1.DataSource = dataTable;
			dataGridView1.Columns[0].Width = 310;
			dataGridView1.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;
			// The hidden columns still hold values, and the ID column is what pridatStyl reads.
			dataGridView1.Columns[1].Visible = false;
			dataGridView1.Columns[2].Visible = false;
			dataGridView1.Columns[3].Visible = false;
			filtrovatStyly();

			// Načtení vybraných stylů
			zvoleneStyly.DataSource = zvoleneStylyDataTable;
			zvoleneStyly.Columns[0].Width = 310;
			zvoleneStyly.Columns[0].SortMode = DataGridViewColumnSortMode.NotSortable;

			foreach (Styl styl in seznamStylu.styly)
			{
				zvoleneStylyDataTable.Rows.Add(new object[] { styl.nazev });
			}

			// The remove button is enabled only when the saved selection has at least one style.
			odebratButton.Enabled = (zvoleneStyly.Rows.Count > 0) ? true: false;
		}

		/// <summary>
		/// Clears the grids' automatic first-row selection and puts the cursor in the search box.
		/// </summary>
		private void DalsiStyly_Load(Object sender, EventArgs e)
		{
			zvoleneStyly.ClearSelection();
			dataGridView1.ClearSelection();
			this.retezec.Select();
		}

		/// <summary>
		/// With no row selected, index is -1, so Down selects row 0 and Up does nothing.
		/// </summary>
		private void retezec_KeyUp(object sender, KeyEventArgs e)
		{
			Int32 index = -1;
			if (dataGridView1.SelectedRows.Count > 0)
			{
				index = dataGridView1.SelectedRows[0].Index;
			}

			// Enter
			if (e.KeyCode == Keys.Return)
			{
				pridatStyl();
			}
			// Dolů
			else if (e.KeyCode == Keys.Down && dataGridView1.Rows.Count > index + 1)
			{
				dataGridView1.Rows[index + 1].Selected = true;
			}
			// Nahoru
			else if (e.KeyCode == Keys.Up && index > 0)
			{
				dataGridView1.Rows[index - 1].Selected = true;
			}
			// Ostatní klávesy
			else if (retezec.Text.Length > 2 || retezec.Text.Length == 0)
			{
				filtrovatStyly();
			}

			// Add is enabled only when the filter left at least one row.
			pridat.Enabled = (dataGridView1.Rows.Count > 0) ? true : false;
		}

		// Button add style
		private void pridat_Click(Object sender, EventArgs e)
		{
			pridatStyl();
		}

		// Button remove style
		private void odebratButton_Click(Object sender, EventArgs e)
		{
			odebratStyl();
		}

		private void dataGridView1CellClick(Object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				dataGridView1.Rows[e.RowIndex].Selected = true;
			}
		}

		private void dataGridView1CellDoubleClick(Object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				dataGridView1.Rows[e.RowIndex].Selected = true;
				pridatStyl();
			}
		}

		private void zvoleneStylyCellClick(Object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				zvoleneStyly.Rows[e.RowIndex].Selected = true;
			}
		}

		private void zvoleneStylyCellDoubleClick(Object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex >= 0)
			{
				zvoleneStyly.Rows[e.RowIndex].Selected = true;
				odebratStyl();
			}
		}

		private void hotovoButton_Click(object sender, EventArgs e)
		{

			Close();
		}

		/// <summary>
		/// Adds the highlighted style to the end of the selection, highlights the new row, scrolls
		/// to it and makes it the active style.
		/// </summary>
		private void pridatStyl()
		{
			Int32 index = -1;
			if (dataGridView1.SelectedRows.Count > 0)
			{
				index = dataGridView1.SelectedRows[0].Index;
			}

			if (index >= 0)
			{
				if (seznamStylu.pocetStylu() < limitStylu)
				{
					// The row index differs from the catalogue position after filtering and
					// sorting, so the stored ID is used instead.
					Int32 indexVyberu = (Int32)dataGridView1.Rows[index].Cells[3].Value;
					Styl styl = styly[indexVyberu];
					seznamStylu.pridejStyl(styl);

					zvoleneStylyDataTable.Rows.Add(new object[] { styl.nazev });

					odebratButton.Enabled = true;

					zvoleneStyly.ClearSelection();
					zvoleneStyly.Rows[zvoleneStyly.Rows.Count - 1].Selected = true;
					zvoleneStyly.FirstDisplayedScrollingRowIndex = zvoleneStyly.Rows.Count - 1;

					//Byl změněn styl tak aby se project mohl projevit
					Properties.Settings.Default.vybranyStyl = seznamStylu.pocetStylu() - 1;
					Properties.Settings.Default.Save();
				}
				else
				{
					MessageBox.Show("Styl se nepodařilo vložit. Maximum je " + limitStylu + " stylů. Některý z použitých stylů nejprve odeberte.", "Styl nebyl vložen", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show("Vyberte styl pro vložení.", "Styl nebyl vložen", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			
			// Runs on every path, including when a message was shown and nothing changed.
			seznamStylu.ulozStylyDoSettings();
		}

		/// <summary>
		/// Removes the highlighted chosen style and resets the active style to the first one.
		/// </summary>
		private void odebratStyl()
		{
			// Je něco v seznamu k odebrání
			if (zvoleneStyly.Rows.Count > 0)
			{
				Int32 index = -1;
				// Je vybrána řádka k odebrání
				if (zvoleneStyly.SelectedRows.Count > 0)
				{
					index = zvoleneStyly.SelectedRows[0].Index;

					zvoleneStylyDataTable.Rows.Remove(zvoleneStylyDataTable.Rows[index]);

					seznamStylu.styly.RemoveAt(index);

					//Byl změněn styl tak aby se project mohl projevit
					Properties.Settings.Default.vybranyStyl = 0;
					Properties.Settings.Default.Save();

					zvoleneStyly.ClearSelection();
					if (zvoleneStyly.Rows.Count > 0)
					{
						// Removing the row at position 2 highlights position 1, and removing
						// position 0 highlights the new first row.
						zvoleneStyly.Rows[index > 0 ? index - 1 : 0].Selected = true;
					}
				}
				else
				{
					MessageBox.Show("Zvolte styl k odebrání.", "Styl nebyl odebrán", MessageBoxButtons.OK, MessageBoxIcon.Information);
				}
			}
			else
			{
				MessageBox.Show("Není žádný styl k odebrání.", "Styl nebyl odebrán", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			odebratButton.Enabled = (zvoleneStyly.Rows.Count > 0) ? true : false;
			seznamStylu.ulozStylyDoSettings();
		}

		/// <summary>
		/// Rebuilds the left grid from styly using the search text, then sorts it by name.
		/// </summary>
		private void filtrovatStyly()
		{			
			System.Windows.Forms.Cursor.Current = Cursors.WaitCursor;
			dataTable.Clear();

			// i counts every style, not just matches, so if only the third style matches, its row
			// gets ID 2.
			int i = 0;
			foreach (Styl styl in styly)
			{
				if (styl.odpovida(retezec.Text))
				{
					System.Data.DataRow row = dataTable.NewRow();
					row[0] = styl.nazev;
					row[1] = styl.zkracenyNazev;
					row[2] = styl.soubor;
					row[3] = i;
					dataTable.Rows.Add(row);
				}
				i += 1;
			}

			dataGridView1.Sort(dataGridView1.Columns[0], ListSortDirection.Ascending);
			if (dataGridView1.Rows.Count > 0)
			{
				// Selecting the first row gives Enter and the Add button a target straight away.
				dataGridView1.Rows[0].Selected = true;
			}
			System.Windows.Forms.Cursor.Current = Cursors.Default;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates and positions the controls and wires their events, with both grids between
		/// BeginInit and EndInit.
		/// </summary>
		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.dataGridView1 = new System.Windows.Forms.DataGridView();
			this.retezec = new System.Windows.Forms.TextBox();
			this.pridat = new System.Windows.Forms.Button();
			this.zvoleneStyly = new System.Windows.Forms.DataGridView();
			this.hotovoButton = new System.Windows.Forms.Button();
			this.odebratButton = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.zvoleneStyly)).BeginInit();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(9, 13);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(59, 13);
			this.label1.TabIndex = 0;
			this.label1.Text = "Hledat styl:";
			// 
			// dataGridView1
			// 
			this.dataGridView1.AllowUserToAddRows = false;
			this.dataGridView1.AllowUserToDeleteRows = false;
			this.dataGridView1.AllowUserToResizeColumns = false;
			this.dataGridView1.AllowUserToResizeRows = false;
			this.dataGridView1.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
			this.dataGridView1.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			this.dataGridView1.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridView1.Location = new System.Drawing.Point(11, 40);
			this.dataGridView1.MultiSelect = false;
			this.dataGridView1.Name = "dataGridView1";
			this.dataGridView1.ReadOnly = true;
			this.dataGridView1.RowHeadersVisible = false;
			this.dataGridView1.Size = new System.Drawing.Size(330, 327);
			this.dataGridView1.TabIndex = 2;
			this.dataGridView1.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1CellClick);
			this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1CellDoubleClick);
			// 
			// retezec
			// 
			this.retezec.Location = new System.Drawing.Point(74, 10);
			this.retezec.Name = "retezec";
			this.retezec.Size = new System.Drawing.Size(187, 20);
			this.retezec.TabIndex = 2;
			this.retezec.KeyUp += new System.Windows.Forms.KeyEventHandler(this.retezec_KeyUp);
			// 
			// pridat
			// 
			this.pridat.Location = new System.Drawing.Point(357, 123);
			this.pridat.Name = "pridat";
			this.pridat.Size = new System.Drawing.Size(68, 23);
			this.pridat.TabIndex = 3;
			this.pridat.Text = "Přidat ->";
			this.pridat.UseVisualStyleBackColor = true;
			this.pridat.Click += new System.EventHandler(this.pridat_Click);
			// 
			// zvoleneStyly
			// 
			this.zvoleneStyly.AllowUserToAddRows = false;
			this.zvoleneStyly.AllowUserToDeleteRows = false;
			this.zvoleneStyly.AllowUserToResizeColumns = false;
			this.zvoleneStyly.AllowUserToResizeRows = false;
			this.zvoleneStyly.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.AllCells;
			this.zvoleneStyly.BackgroundColor = System.Drawing.SystemColors.Window;
			this.zvoleneStyly.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.SingleHorizontal;
			this.zvoleneStyly.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
			this.zvoleneStyly.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.zvoleneStyly.Location = new System.Drawing.Point(442, 40);
			this.zvoleneStyly.MultiSelect = false;
			this.zvoleneStyly.Name = "zvoleneStyly";
			this.zvoleneStyly.ReadOnly = true;
			this.zvoleneStyly.RowHeadersVisible = false;
			this.zvoleneStyly.Size = new System.Drawing.Size(330, 327);
			this.zvoleneStyly.TabIndex = 4;
			this.zvoleneStyly.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.zvoleneStylyCellClick);
			this.zvoleneStyly.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.zvoleneStylyCellDoubleClick);
			// 
			// hotovoButton
			// 
			this.hotovoButton.Location = new System.Drawing.Point(12, 376);
			this.hotovoButton.Name = "hotovoButton";
			this.hotovoButton.Size = new System.Drawing.Size(75, 23);
			this.hotovoButton.TabIndex = 5;
			this.hotovoButton.Text = "Hotovo";
			this.hotovoButton.UseVisualStyleBackColor = true;
			this.hotovoButton.Click += new System.EventHandler(this.hotovoButton_Click);
			// 
			// odebratButton
			// 
			this.odebratButton.Enabled = false;
			this.odebratButton.Location = new System.Drawing.Point(357, 234);
			this.odebratButton.Name = "odebratButton";
			this.odebratButton.Size = new System.Drawing.Size(68, 23);
			this.odebratButton.TabIndex = 6;
			this.odebratButton.Text = "<- Odebrat";
			this.odebratButton.UseVisualStyleBackColor = true;
			this.odebratButton.Click += new System.EventHandler(this.odebratButton_Click);
			// 
			// DalsiStyly
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(784, 411);
			this.Controls.Add(this.odebratButton);
			this.Controls.Add(this.hotovoButton);
			this.Controls.Add(this.zvoleneStyly);
			this.Controls.Add(this.pridat);
			this.Controls.Add(this.retezec);
			this.Controls.Add(this.dataGridView1);
			this.Controls.Add(this.label1);
			this.Name = "DalsiStyly";
			this.Text = "Další citační styly";
			this.Load += new System.EventHandler(this.DalsiStyly_Load);
			((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.zvoleneStyly)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}

	/// <summary>
	/// Holds two string fields, both starting as empty strings rather than null.
	/// </summary>
	public class Slozka
	{
		public string kod = "";
		public string nazev = "";
	}
}

/*
 * Inserts a quote from the user's citation list in two steps. The grid first lists documents that
 * have quotes, filtered by folder and search text, and choosing one switches the same grid to that
 * document's quotes. A null aktivniDokument means documents are shown; otherwise quotes are shown.
 * Choosing a quote inserts it at the Word selection, adds the document as a bibliography source,
 * adds a citation field with the page and closes the dialog. The hidden ID column carries each
 * row's index into seznam.dokumenty or into the active document's citaty, so the lookup still
 * works after sorting.
 */
using Microsoft.Office.Interop.Word;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Citace
{
    public partial class VyberCitatu : Form
    {
        /// <summary>
        /// The constructor replaces this default with the caller's list.
        /// </summary>
        public SeznamCitaci seznam = new SeznamCitaci();
        /// <summary>
        /// Null while documents are listed; set to the chosen document while its quotes are listed.
        /// </summary>
        private Dokument aktivniDokument;
        private DataTable dataTable = new DataTable();

        /// <summary>
        /// The columns and InitializeComponent must come before the combo box is filled. Setting
        /// SelectedIndex fires SelectedIndexChanged, which already runs filtrujDokumenty against
        /// the grid and the table.
        /// </summary>
        public VyberCitatu(SeznamCitaci seznam)
        {
            this.seznam = seznam;

            dataTable.Columns.Add("Druh", typeof(System.String));
            dataTable.Columns.Add("Autor", typeof(System.String));
            dataTable.Columns.Add("Název", typeof(System.String));
            dataTable.Columns.Add("Rok", typeof(System.String));
            dataTable.Columns.Add("ID", typeof(System.Int32));
            InitializeComponent();
            dataGridView1.DataSource = dataTable;
            nastavDataGrid(false);

            // Entry 0 means all folders; entry i maps to seznam.slozky[i - 1], so the combo box
            // order follows the slozky list.
            slozkaComboBox.Items.Add("Zvolte složku");
            slozkaComboBox.SelectedIndex = 0;
            foreach (Slozka slozka in this.seznam.slozky)
            {
                slozkaComboBox.Items.Add(slozka.nazev);
                // Reselects the folder saved when the dialog last closed.
                if (Properties.Settings.Default.vybranaSlozka == slozka.kod)
                {
                    slozkaComboBox.SelectedIndex = slozkaComboBox.Items.Count - 1;
                }
            }
            filtrujDokumenty();
        }

        private void vlozitButton_Click(object sender, EventArgs e)
        {
            vlozitCitat();
        }

        private void dataGridView1CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                dataGridView1.Rows[e.RowIndex].Selected = true;
            }
        }

        private void dataGridView1CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                dataGridView1.Rows[e.RowIndex].Selected = true;
                vlozitCitat();
            }
        }

        /// <summary>
        /// With no selected row it only shows a message. In document mode it loads the chosen
        /// document's quotes into the grid; in quote mode it inserts the quote and closes.
        /// </summary>
        private void vlozitCitat()
        {
            Range range = Globals.ThisAddIn.Application.Selection.Range;
            int vybrany = -1;
            if (dataGridView1.SelectedRows.Count > 0)
            {
                vybrany = dataGridView1.SelectedRows[0].Index;
            }
            if (vybrany < 0) //Pokud uzivatel nevybral polozku
            {
                MessageBox.Show("Vyberte citát ke vložení.", "Citát nebyl vložen", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                // Column 4 holds the index set by filtrujDokumenty or by the quote loop below, not
                // the row position.
                int dokumentIndex = (int)dataGridView1.Rows[vybrany].Cells[4].Value;                
                //Pokud neni aktivni dokument
                if (aktivniDokument == null)
                {
                    aktivniDokument = seznam.dokumenty[dokumentIndex];
                    dataTable.Clear();
                    zpetButton.Visible = true;
                    nastavDataGrid(true);
                    int index = 0;
                    foreach (Citat citat in aktivniDokument.citaty)
                    {
                        DataRow dataRow = dataTable.NewRow();
                        dataRow[0] = citat.strana;
                        dataRow[1] = citat.text;
                        dataRow[2] = "";
                        dataRow[3] = "";
                        // Here the ID is the quote's position in aktivniDokument.citaty, which the
                        // else branch reads back.
                        dataRow[4] = index++;
                        dataTable.Rows.Add(dataRow);
                    }
                }
                else
                {
                    Citat citat = aktivniDokument.citaty[dokumentIndex];
                    try
                    {
                        // Any exception while adding the source is ignored, so the quote is still
                        // inserted.
                        Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources.Add(aktivniDokument.source());
                    }
                    catch (Exception) { }

                    //Vlozeni textu citatu

                    range.Text = WebUtility.HtmlDecode("&bdquo;") + citat.text + WebUtility.HtmlDecode("&ldquo;");
                    range.Font.Italic = 1;
                    object unit = WdUnits.wdCharacter;
                    // Moving the start forward by the range's length collapses the range to the
                    // end of the inserted quote, so the field goes after the text.
                    object count = range.End - range.Start;
                    range.MoveStart(ref unit, ref count);

                    //Pokud se pouziva poznamkovy pod carou, presune text do poznamky pod carou
                    SeznamStylu seznamStylu = new SeznamStylu();
                    seznamStylu.nactiStylyZeSettings();
                    // When the selected style's URL matches this pattern, the range is replaced by
                    // a new footnote's range, which places the citation field in the footnote.
                    if (Regex.Match(seznamStylu.urlStylu(Properties.Settings.Default.vybranyStyl), "^.+-poznamky-.*lantenia$").Success)
                    {
                        range = Globals.ThisAddIn.Application.ActiveDocument.Footnotes.Add(range, Type.Missing, "").Range;
                    }

                    //Vlozeni pole pro tvorbu citace a bibliografie
                    Field field = Globals.ThisAddIn.Application.ActiveDocument.Fields.Add(
                        range,
                        WdFieldType.wdFieldCitation,
                        aktivniDokument.kod,
                        false);

                    //Vlozeni strany citatu
                    if (citat.strana != null && citat.strana != "")
                    {
                        // The field is rebuilt with a page switch. Its code text, minus the
                        // MERGEFORMAT switch, is added again as a new field with " \p " and the
                        // page; for example, page 15 gives code text ending in " \p 15".
                        string kodPole = field.Code.Text;
                        kodPole = kodPole.Replace(" \\* MERGEFORMAT", "").Trim();
                        field.Delete();
                        Globals.ThisAddIn.Application.ActiveDocument.Fields.Add(
                            range,
                            WdFieldType.wdFieldEmpty,
                            kodPole + " \\p " + citat.strana,
                            false);
                    }

                    // The quote is URL-encoded so that characters such as & and = cannot split the
                    // query string.
                    new TestPripojeni().logovani("uzivatel=" + Properties.Settings.Default.kodUzivatele1 + "&akce=Vlozeni citatu&citat=" + WebUtility.UrlEncode(citat.text));
                    Close();
                }
            }
        }

        /// <summary>
        /// Enter acts on the selected row, and Up and Down move the selection. Every other key
        /// re-runs the filter, which also leaves quote mode.
        /// </summary>
        private void textBoxHledat_KeyUp(object sender, KeyEventArgs e)
        {
            int vybrany = -1;
            if (dataGridView1.SelectedRows.Count > 0)
            {
                vybrany = dataGridView1.SelectedRows[0].Index;
            }
            if ((e.KeyCode == Keys.Enter) && vybrany >= 0) // klavesa Enter Vlozi uzivatelem vybrany dokument do citace
            {
                vlozitCitat();
                return;
            }
            // With no selection, vybrany is -1, so Down selects row 0 when the grid has any rows.
            if ((e.KeyCode == Keys.Down) && dataGridView1.Rows.Count > vybrany + 1) // klavesa Down vybere nasledujici radek v seznamu dokumenrtu
            {
                dataGridView1.Rows[vybrany + 1].Selected = true;
                return;
            }
            if ((e.KeyCode == Keys.Up) && vybrany > 0) // klavesa Up vybere predchozi radek v seznamu dokumenrtu
            {
                dataGridView1.Rows[vybrany - 1].Selected = true;
                return;
            }

            //Filtruje dokumenty, pokud se nejedna o vyse zminene musely
            filtrujDokumenty();
        }

        private void slozkaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            filtrujDokumenty();
        }

        /// <summary>
        /// Switches column headers and widths between the two modes. Column 4 is hidden in document
        /// mode and stays hidden in quote mode, since that branch does not touch it.
        /// </summary>
        private void nastavDataGrid(bool citaty)
        {
            if (citaty)
            {
                dataGridView1.Columns[0].HeaderText = "Strana";
                dataGridView1.Columns[0].Width = 60;
                dataGridView1.Columns[1].HeaderText = "Text citátu";
                dataGridView1.Columns[1].Width = 680;
                dataGridView1.Columns[2].Visible = false;
                dataGridView1.Columns[3].Visible = false;
            }
            else
            {
                dataGridView1.Columns[0].HeaderText = "Druh";
                dataGridView1.Columns[1].HeaderText = "Autor";
                dataGridView1.Columns[0].Width = 120;
                dataGridView1.Columns[1].Width = 200;
                dataGridView1.Columns[2].Width = 370;
                dataGridView1.Columns[3].Width = 50;
                dataGridView1.Columns[2].Visible = true;
                dataGridView1.Columns[3].Visible = true;
                dataGridView1.Columns[4].Visible = false;
            }
        }

        /// <summary>
        /// Rebuilds the document list and returns to document mode. A document is shown when it is
        /// in the chosen folder and the search text is empty or appears case-insensitively in its
        /// title, authors, year or kind. zobrazit must also return true, and the document needs at
        /// least one quote.
        /// </summary>
        private void filtrujDokumenty()
        {
            zpetButton.Visible = false;
            nastavDataGrid(false);
            aktivniDokument = null;
            dataTable.Clear();         

            int index = 0;
            foreach (Dokument dokument in seznam.dokumenty)
            {
                if (slozkaComboBox.SelectedIndex == 0 ||
                    dokument.kodySlozek.Contains(seznam.slozky[slozkaComboBox.SelectedIndex - 1].kod))
                {
                    if (textBoxHledat.Text == "" ||
                        dokument.nazev.ToLower().Contains(textBoxHledat.Text.ToLower()) ||
                        dokument.jmenaAutoru.ToLower().Contains(textBoxHledat.Text.ToLower()) ||
                        dokument.rokVydani.ToLower().Contains(textBoxHledat.Text.ToLower()) ||
                        dokument.getDruhCesky().ToLower().Contains(textBoxHledat.Text.ToLower()))
                    {
                        if (dokument.zobrazit() && dokument.citaty.Count > 0) // pokud se dokument zobrazi a obsahuje alespon jeden citat
                        {
                            DataRow dataRow = dataTable.NewRow();
                            dataRow[0] = dokument.getDruhCesky();
                            dataRow[1] = dokument.retezecJmenAutoru();
                            // Appends the parent work's name in parentheses when it is present and
                            // non-empty; the year column takes the parent's year whenever a parent
                            // exists.
                            dataRow[2] = dokument.nazev + (dokument.celek == null || dokument.celek.nazev == "" ? "" : " (" + dokument.celek.nazev + ")");
                            dataRow[3] = dokument.celek == null ? dokument.rokVydani : dokument.celek.rokVydani;
                            dataRow[4] = index;
                            dataTable.Rows.Add(dataRow);
                        }
                    }
                }
                // Incremented for every document, shown or not, so the ID stays the document's
                // position in seznam.dokumenty.
                index++;
            }

            // Sorting by title reorders the rows, which is why selection reads the ID instead of
            // the row index.
            dataGridView1.Sort(dataGridView1.Columns[2], ListSortDirection.Ascending);
            dataGridView1.ClearSelection();
            if (dataTable.Rows.Count > 0)
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = 0;
                // Preselecting the first row lets Enter in the search box act at once.
                dataGridView1.Rows[0].Selected = true;
            }
        }

        private void VyberCitatu_Load(object sender, EventArgs e)
        {
            // Clears any selection and scrolls to the top, then focuses the search box so typing
            // filters at once.
            dataGridView1.ClearSelection();
            if (dataGridView1.Rows.Count > 0)
            {
                dataGridView1.FirstDisplayedScrollingRowIndex = 0;
            }
            textBoxHledat.Focus();
        }

        private void VyberCitatu_Closing(object sender, EventArgs e)
        {
            // Stores the chosen folder's code, or an empty string for all folders; the constructor
            // reads it the next time the dialog opens.
            if (slozkaComboBox.SelectedIndex == 0)
            {
                Properties.Settings.Default.vybranaSlozka = "";
            }
            else
            {
                Properties.Settings.Default.vybranaSlozka = seznam.slozky[slozkaComboBox.SelectedIndex - 1].kod;
            }
        }

        private void ZpetButton_Click(object sender, EventArgs e)
        {
            // Returns from the quote list to the filtered document list.
            filtrujDokumenty();
        }
    }
}

/*
 * Shows a searchable grid of the citations in a SeznamCitaci and inserts the chosen one into the
 * active Word document. The constructor fills a DataTable from the list, and filtrujDokumenty
 * rebuilds it whenever the search text or the folder choice changes. Each row carries a hidden ID,
 * the document's position in seznam.dokumenty, so a sorted or filtered row still maps back to its
 * document. vlozCitaci adds the source to the document's bibliography and inserts or extends a
 * citation field, then closes the form. On closing, the chosen folder is written to settings, and
 * the constructor reads it back the next time.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Citace
{
    public partial class VyberCitace : Form
    {
        /// <summary>
        /// Holds the citation list the grid is built from; the parameterised constructor replaces
        /// this default instance with the caller's list.
        /// </summary>
        public SeznamCitaci seznam = new SeznamCitaci();
        /// <summary>
        /// Data source of the grid; the columns are added only in the parameterised constructor, so
        /// filtering needs that constructor.
        /// </summary>
        DataTable dataTable = new DataTable();

        /// <summary>
        /// Only creates the controls and focuses the search box; the grid gets no data source here.
        /// </summary>
        public VyberCitace()
        {
            InitializeComponent();
            textBoxHledat.Select();
        }

        public VyberCitace( SeznamCitaci seznam )
        {
            this.seznam = seznam;
      
            this.dataTable.Columns.Add( "Druh", typeof( string ) );
            this.dataTable.Columns.Add( "Autor", typeof( string ) );
            this.dataTable.Columns.Add( "Název", typeof( string ) );
            this.dataTable.Columns.Add( "Rok", typeof( string ) );
            // ID stores the index into seznam.dokumenty and is hidden in the grid.
            this.dataTable.Columns.Add( "ID", typeof( int ) );

            InitializeComponent();

            // i counts every document, shown or not, so for example a row built from the third
            // document gets ID 2 even when earlier ones are hidden.
            int i = 0;
            foreach ( Dokument d in this.seznam.dokumenty )
            {
                if ( d.zobrazit() )
                {
                    DataRow row = this.dataTable.NewRow();
                    row[0] = d.getDruhCesky();
                    row[1] = d.retezecJmenAutoru();
                    // A part inside a larger work shows the larger work's title in brackets,
                    // unless that title is empty.
                    row[2] = d.nazev + ( d.celek==null || d.celek.nazev == ""?"":" (" + d.celek.nazev + ")" );
                    // The year comes from the larger work when there is one.
                    row[3] = ( d.celek == null ? d.rokVydani : d.celek.rokVydani );
                    row[4] = i;
                    this.dataTable.Rows.Add( row );
                }
                i++;
            }

            dataGridView1.DataSource = this.dataTable;
            dataGridView1.Columns[0].Width = 120;
            dataGridView1.Columns[1].Width = 200;
            dataGridView1.Columns[2].Width = 370;
            dataGridView1.Columns[3].Width = 50;
            // Hides the ID column; vlozCitaci still reads it as cell 4.
            dataGridView1.Columns[4].Visible = false;
            // Sorting by title reorders rows, which is why row position cannot be used as the list
            // index.
            dataGridView1.Sort(dataGridView1.Columns[2], ListSortDirection.Ascending);

            // Item 0 is a placeholder meaning all folders, so folder k in seznam.slozky sits at
            // combo index k+1.
            this.slozkaComboBox.Items.Add( "Zvolte složku" );
            this.slozkaComboBox.SelectedIndex = 0;
            foreach ( Slozka s in this.seznam.slozky )
            {
                this.slozkaComboBox.Items.Add( s.nazev );
                // Setting SelectedIndex raises SelectedIndexChanged, so restoring the saved folder
                // refilters the grid through filtrujDokumenty.
                if ( Properties.Settings.Default.vybranaSlozka == s.kod )
                {
                    this.slozkaComboBox.SelectedIndex = ( this.slozkaComboBox.Items.Count - 1 );
                }
            }

            // zobrazení upozornění pokud je v režimu kompatibility
            // Ověření, že to není verze 2007
            string[] versionParts = Globals.ThisAddIn.Application.Version.Split('.');
            // Word versions whose major number is "12" skip the check and never show the warning.
            if ( versionParts[0] != "12" )
            {
                // kontrola kompatibilitního režimu
                if ( Globals.ThisAddIn.Application.ActiveDocument.CompatibilityMode < (int) Microsoft.Office.Interop.Word.WdCompatibilityMode.wdWord2007 )
                {
                    kompatibilitaText.Visible = true;
                    ikona.Image = SystemIcons.Warning.ToBitmap();
                    ikona.Visible = true;
                }
                else
                {
                    kompatibilitaText.Visible = false;
                    ikona.Visible = false;
                }
            }

        }


        private void buttonVlozitClick(object sender, EventArgs e)
        {
            vlozCitaci();
        }

        /// <summary>
        /// Clicks on the header row give RowIndex -1 and are ignored.
        /// </summary>
        private void dataGridView1CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if ( e.RowIndex >= 0 )
            {
                this.dataGridView1.Rows[e.RowIndex].Selected = true;
            }
        }

        private void dataGridView1CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if ( e.RowIndex >= 0 )
            {
                this.dataGridView1.Rows[e.RowIndex].Selected = true;
                vlozCitaci();
            }
        }

        /// <summary>
        /// Takes the selection range before any change, because a footnote may later replace it as
        /// the insertion point.
        /// </summary>
        private void vlozCitaci()
        {
            Microsoft.Office.Interop.Word.Range selection = Globals.ThisAddIn.Application.Selection.Range;
            int i = -1;

            if ( this.dataGridView1.SelectedRows.Count > 0 )
            {
                i = this.dataGridView1.SelectedRows[0].Index;
            }

            if ( i >= 0 )
            {

                // Maps the grid row back to the document through the hidden ID column.
                int index = (int) this.dataGridView1.Rows[i].Cells[4].Value;
                Dokument citace = this.seznam.dokumenty[index];

                // Any failure to add the bibliography source is ignored, and the field is still
                // inserted.
                try
                {
                    Globals.ThisAddIn.Application.ActiveDocument.Bibliography.Sources.Add( citace.source() );
                }
                catch ( Exception ) { }

                try
                {
                    SeznamStylu seznamStylu = new SeznamStylu();
                    // When the chosen style's URL matches the footnote pattern, the citation goes
                    // into a new footnote and selection points at that footnote's range.
                    seznamStylu.nactiStylyZeSettings();

                    //vkládání citací jako poznámek pod čarou
                    if ( System.Text.RegularExpressions.Regex.Match( seznamStylu.urlStylu( Properties.Settings.Default.vybranyStyl ), "^.+-poznamky-.*lantenia$" ).Success )
                    {
                        selection = Globals.ThisAddIn.Application.ActiveDocument.Footnotes.Add( selection, Type.Missing, "" ).Range;
                    }

                    //kontrola vložení citace do již vložené citace jako subcitace
                    bool insertIntoCitation = false;
                    // Looks for an existing citation field in the paragraph where the caret sits,
                    // so that the new citation can join it.
                    foreach ( Microsoft.Office.Interop.Word.Field f in selection.Paragraphs.First.Range.Fields )
                    {
                        // The caret counts as inside a field when it lies after the start of the
                        // field code and no further than the code's end plus the length of the
                        // shown result.
                        if ( f.Type == Microsoft.Office.Interop.Word.WdFieldType.wdFieldCitation &&
                            f.Code.FormattedText.Start < Globals.ThisAddIn.Application.Selection.Start &&
                            Globals.ThisAddIn.Application.Selection.Start <= ( f.Code.FormattedText.End + f.Result.Text.Length ) )
                        {
                            // Keeps the old field codes without the formatting switch, so they can
                            // be extended.
                            string stareKody = f.Code.Text.Replace( " \\* MERGEFORMAT", "" ).Trim();
                            f.Delete();
                            // Rebuilds the field with the new code appended after \m, replacing
                            // the single citation with a combined one; only the first matching
                            // field is changed.
                            Globals.ThisAddIn.Application.ActiveDocument.Fields.Add( selection, Microsoft.Office.Interop.Word.WdFieldType.wdFieldEmpty, stareKody + @" \m " + citace.kod, false );
                            insertIntoCitation = true;
                            break;
                        }
                    }

                    //vkládání citace jako klasické
                    if ( !insertIntoCitation )
                    {
                        // No field around the caret, so a new citation field with the document's
                        // code is inserted.
                        Globals.ThisAddIn.Application.ActiveDocument.Fields.Add( selection, Microsoft.Office.Interop.Word.WdFieldType.wdFieldCitation, citace.kod, false );
                    }

                }
                catch ( Exception ex)
                {
                    MessageBox.Show( ex.Message, "Citace nebyla vložena", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
                }

                // Logging and closing run even if insertion failed and a message was shown.
                new TestPripojeni().logovani( "uzivatel=" + Properties.Settings.Default.kodUzivatele1 + "&akce=Vlozeni citace&citace=" + citace.kod );
                this.Close();

            }
            else
            {
                MessageBox.Show( "Vyberte citaci ke vložení.", "Citace nebyla vložena", MessageBoxButtons.OK, MessageBoxIcon.Information );
            }

        }

        /// <summary>
        /// The selected row index is read before the key is handled; -1 means no selection.
        /// </summary>
        private void textBoxHledat_KeyUp(object sender, KeyEventArgs e)
        {
            int i = -1;

            if ( this.dataGridView1.SelectedRows.Count > 0 )
            {
                i = this.dataGridView1.SelectedRows[0].Index;
            }

            if ( e.KeyCode == Keys.Return )
            {
                vlozCitaci();
            }
            else if ( ( e.KeyCode == Keys.Down ) && ( this.dataGridView1.Rows.Count > ( i + 1 ) ) )
            {
                // With nothing selected, i is -1 and Down selects row 0. On the last row the
                // condition fails and the key falls through to filtering, which reselects the
                // first row.
                this.dataGridView1.Rows[i + 1].Selected = true;
            }
            else if ( ( e.KeyCode == Keys.Up ) && ( i > 0 ) )
            {
                // Up on the first row, or with nothing selected, falls through to filtering.
                this.dataGridView1.Rows[i - 1].Selected = true;
            }
            else
            {
                filtrujDokumenty();
            }
        }

        /// <summary>
        /// Rebuilds the table from the whole list each time, applying the folder filter, then the
        /// text filter, then zobrazit().
        /// </summary>
        private void filtrujDokumenty()
        {
            this.dataTable.Clear();

            // As in the constructor, i follows the list position, so IDs stay valid after
            // filtering.
            int i = 0;

            //výpis dokumentů
            foreach ( Dokument d in this.seznam.dokumenty )
            {
                
                // Combo index 0 keeps every folder. Otherwise the folder at SelectedIndex-1 is
                // used because of the placeholder item.
                if ( this.slozkaComboBox.SelectedIndex == 0 || d.kodySlozek.Contains( this.seznam.slozky[this.slozkaComboBox.SelectedIndex - 1].kod ) )
                { //nejprve složka

                    // Case-insensitive substring search on title, author names, year and Czech
                    // kind. Empty text matches everything. The year searched is the document's
                    // own, while the grid may show the larger work's year.
                    if ( textBoxHledat.Text == "" ||
                        d.nazev.ToLower().Contains( textBoxHledat.Text.ToLower() ) ||
                        d.jmenaAutoru.ToLower().Contains( textBoxHledat.Text.ToLower() ) ||
                        d.rokVydani.ToLower().Contains( textBoxHledat.Text.ToLower() ) ||
                        d.getDruhCesky().ToLower().Contains( textBoxHledat.Text.ToLower() ) )
                    {
                        //pouze nesmazané a nesoukromé (pokud nejsou vlastní)
                        if ( d.zobrazit() )
                        {
                            DataRow row = this.dataTable.NewRow();
                            row[0] = d.getDruhCesky();
                            row[1] = d.retezecJmenAutoru();
                            row[2] = d.nazev + ( d.celek == null || d.celek.nazev == "" ? "" : " (" + d.celek.nazev + ")" );
                            row[3] = ( d.celek == null ? d.rokVydani : d.celek.rokVydani );
                            row[4] = i;
                            this.dataTable.Rows.Add( row );
                        }
                    }
                }
                i++;
            }
            // Resorts by title after refilling and selects the first row, so Enter inserts the top
            // match.
            this.dataGridView1.Sort(this.dataGridView1.Columns[2], ListSortDirection.Ascending);
            this.dataGridView1.ClearSelection();
            if ( this.dataTable.Rows.Count > 0 )
            {
                this.dataGridView1.FirstDisplayedScrollingRowIndex = 0;
                this.dataGridView1.Rows[0].Selected = true;
            }
        }

        private void slozkaComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            filtrujDokumenty();
        }

        /// <summary>
        /// Starts with nothing selected, so Enter or Vložit without a choice gives the hint
        /// message.
        /// </summary>
        private void VyberCitace_Load(object sender, EventArgs e)
        {
            this.dataGridView1.ClearSelection();
            if ( this.dataGridView1.Rows.Count > 0 )
            {
                this.dataGridView1.FirstDisplayedScrollingRowIndex = 0;
            }
            this.textBoxHledat.Focus();
        }

        private void buttonAktualizovat_Click(object sender, EventArgs e)
        {
            // Reloads the list for the stored user code only after the connection test passes,
            // then refilters with the current search and folder.
            if ( new TestPripojeni().pripojeno( "akce=Aktualizovat citace" ) )
            {
                this.seznam.nacteniCitaci( Properties.Settings.Default.kodUzivatele1 );
                this.filtrujDokumenty();
            }
            else
            {
                MessageBox.Show( "Seznam citací se nepodařilo aktualizovat.\nZkontrolujte, prosím, připojení počítače k internetu a nastavení brány firewall.", "Není dostupné internetové připojení", MessageBoxButtons.OK, MessageBoxIcon.Exclamation );
            }
        }

        /// <summary>
        /// Saves the folder code, or an empty string for the placeholder, which the constructor
        /// matches against folder codes when the form is next built.
        /// </summary>
        private void VyberCitace_Closing(object sender, EventArgs e)
        {
            if ( this.slozkaComboBox.SelectedIndex == 0 )
            {
                Properties.Settings.Default.vybranaSlozka = "";
            }
            else
            {
                Properties.Settings.Default.vybranaSlozka = this.seznam.slozky[this.slozkaComboBox.SelectedIndex - 1].kod;
            }
        }
    }
}

/*
 * Shows one axis's PLC recipe table in a grid and edits a local copy of it, not the device's live
 * table. GUI_ShowRecipeTable(axisno) takes the copy from the axis through GetCopy, and the
 * parameterless overload rebuilds the 32-row grid from that copy. Each finished cell edit goes
 * through Cell_StoreValue into the copy, and cells it rejects are painted OrangeRed;
 * STATE_HasDataError finds errors by scanning for that colour. CellValuesSaved writes the copy
 * back with SetValues, but only when no cell is marked. OK, switching axis, file import/export,
 * CSV, upload/download and the test-value menu all work on the copy and then redraw the grid.
 */
using System;
using System.Windows.Forms;
using System.Diagnostics;

namespace DorveRel
{
    public partial class PSDgui_Recipe : Form
    {
        //----------------------------------------------------------------------
        // Welche Achse in der SpvKlasse?
        private  PSDServoDrive TheDevice;
        /// <summary>
        /// One-based axis number (1 to 3) whose table is being edited. The device accessor, the
        /// file formats and the upload/download call all take this value.
        /// </summary>
        private int AxisNo;

        // copy of the values before some editing is made
        int EditCellRow;
        /// <summary>
        /// EditCellRow and EditCellCol are zero-based grid indices recorded when an edit starts and
        /// set back to -1 once the value is stored. Any value of 0 or more in either field counts
        /// as an edit not yet stored.
        /// </summary>
        int EditCellCol;
        /// <summary>
        /// Working copy of the axis PLC data that all grid edits go into. It reaches the device
        /// only in CellValuesSaved.
        /// </summary>
        PSD_Ax_PLC plcCopy;

        /// <summary>
        /// True only when the upload/download delegate in PSD_core is assigned. The upload and
        /// download handlers check it again before calling the delegate.
        /// </summary>
        bool UlDl_Possible;

        //----------------------------------------------------------------------
        public PSDgui_Recipe(PSDServoDrive thedevice, int axisno)
        {
            InitializeComponent();

            TheDevice = thedevice;
            // Set before the form is shown, so closing it any other way than through OK reports
            // Cancel. Edits already committed by an earlier axis switch stay on the device even
            // then.
            DialogResult = DialogResult.Cancel;
            GUI_ShowRecipeTable(axisno);
        }

        //----------------------------------------------------------------------
        private void GUI_ShowButtonState()
        {
            // Buttons for axes 2 and 3 are hidden when the device has fewer axes. The current axis
            // button is painted with the highlight colour. Importing from another axis needs at
            // least two axes and is disabled for the axis being edited.
            int n = TheDevice.Device.AxisCount;
            btnA2.Visible = (n > 1);
            btnA3.Visible = (n > 2);

            btnA1.BackColor = GUI_SetBtnBackColor(AxisNo == 1);
            btnA2.BackColor = GUI_SetBtnBackColor(AxisNo == 2);
            btnA3.BackColor = GUI_SetBtnBackColor(AxisNo == 3);

            menImportAx.Enabled = (n > 1);
            menImportA3.Enabled = (n > 2) && (!(AxisNo == 3));
            menImportA2.Enabled = (n > 1) && (!(AxisNo == 2));
            menImportA1.Enabled = (n > 1) && (!(AxisNo == 1));

            UlDl_Possible = (PSD_core.ULDL_PLC_RecipeTable != null);
            btnDownload.Enabled = UlDl_Possible;
            btnUpload.Enabled = UlDl_Possible;
        }

        //----------------------------------------------------------------------
        System.Drawing.Color GUI_SetBtnBackColor(bool b)
        {
            if (b) return PSD_core.colSeldelioGold;
            else return System.Drawing.Color.White;
        }

        //----------------------------------------------------------------------
        // Eingabe Achsnummer (initial) 1, 2 oder 3 für die Zeilen-Achse
        private void GUI_ShowRecipeTable(int axisno)
        {
            // The copy is taken again each time the axis changes, so edits in the grid that
            // CellValuesSaved has not written back are lost when this is called.
            AxisNo = axisno;
            plcCopy = TheDevice.Axis(AxisNo).PLC.GetCopy;
            GUI_ShowRecipeTable();
            GUI_ResetErrorText();
            GUI_ShowButtonState();
        }
        
        //----------------------------------------------------------------------
        // create the dgv table
        private void GUI_ShowRecipeTable()
        {
            this.Text = string.Format("PLC Recipe Table - Axis {0}", AxisNo);

            // The designer's columns are removed and replaced by columns named and titled by
            // PSD_Ax_PLC. This also drops every cell colour, including OrangeRed error marks.
            // Enabling editing here overrides the designer's read-only grid.
            dgv.Rows.Clear();
            dgv.Columns.Clear();
            dgv.ReadOnly = false;


            const int rowcount = 32;
            const int colcount = 11;

            // Columns Header
            for (int i = 0; i <= colcount; i++)  // 12
            {
                dgv.Columns.Add(PSD_Ax_PLC.getColx(i),
                                PSD_Ax_PLC.getColHead(i) );
                // Cells are treated as text. Edited content therefore reaches set_COLrc as an
                // unparsed string and is checked only there.
                dgv.Columns[i].CellTemplate.ValueType = typeof(string);
                dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgv.Columns[0].Width = 30;
            dgv.Columns[0].Frozen = true;


            // Rows Header
            for (int rowcounter = 0; rowcounter < rowcount; rowcounter++)
            {
                DataGridViewRow r = new DataGridViewRow();
                r.CreateCells(dgv);
                dgv.Rows.Add(r);

                int z = rowcounter + 1;
                // Grid row index r shows the number r + 1, and the copy is addressed with that
                // one-based number, so grid row 0 maps to table row 1.
                dgv.Rows[rowcounter].Cells[0].Value = z;
                dgv.Rows[rowcounter].Cells[0].ReadOnly = true;
                dgv.Rows[rowcounter].Cells[0].Style.BackColor = System.Drawing.Color.Yellow;
                dgv.Rows[rowcounter].Cells[0].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

                for (int colcounter = 1; colcounter <= colcount; colcounter++)
                {
                    dgv.Rows[rowcounter].Cells[colcounter].Value = plcCopy.get_COLrc(z, colcounter);
                }
            }
        }

        //----------------------------------------------------------------------
        private void dgv_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
        {
            // Only records where the edit happened, so that Cell_StoreValue() can later store a
            // cell whose end-of-edit event has not run yet.
            EditCellRow = e.RowIndex;
            EditCellCol = e.ColumnIndex;
        }

        //----------------------------------------------------------------------
        private void dgv_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            Cell_StoreValue( e.RowIndex,  e.ColumnIndex);
        }

        //----------------------------------------------------------------------
        private void dgv_CellLeave(object sender, DataGridViewCellEventArgs e)
        {
        }

        //----------------------------------------------------------------------
        private void dgv_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
        }

        //----------------------------------------------------------------------
        private string GetValue(int row, int col)
        {
            string sval;
            try
            {
                // An empty cell has a null Value, so ToString throws here. Such a cell, and any
                // out-of-range index, is handed on as "0".
                sval = dgv.Rows[row].Cells[col].Value.ToString();
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.Message);
                sval = "0";
            }
            return sval;
        }
        
        //-------------------------------------------------------------------
        private bool Cell_Modified_but_not_saved()
        {
            if (EditCellCol >= 0) return true;
            if (EditCellRow >= 0) return true;
            return false;
        }

        //-------------------------------------------------------------------
        // Gets variables EditCellRow, EditCellCol
        private void Cell_StoreValue()
        {
            Cell_StoreValue(EditCellRow, EditCellCol);
        }

        //-------------------------------------------------------------------
        // store the actual contents of dgv cell in the PLC variable
        private void Cell_StoreValue(int row, int col)
        {
            // set_COLrc is given a one-based row and returns false when it rejects the value. The
            // copy has already been asked to take the value before the colour is chosen. Success
            // paints the cell ControlLight, which also clears an earlier OrangeRed mark on that
            // cell.
            if (plcCopy.set_COLrc(row + 1, col, GetValue(row, col)))
            {
                // Keine Bereichsverletzung!
                dgv.Rows[row].Cells[col].Style.BackColor = System.Drawing.SystemColors.ControlLight;
            }
            else
            {
                // Bereichsverletzung!
                // first column is just the line number +1
                if (col > 0)
                {
                    dgv.Rows[row].Cells[col].Style.BackColor = System.Drawing.Color.OrangeRed;
                }
            }
            
            // Clearing the pending-edit marker stops CellValuesSaved from storing the same cell a
            // second time.
            EditCellRow = -1;
            EditCellCol = -1;
            // Reading STATE_HasDataError also updates the error label as a side effect.
            btnOK.Enabled = !STATE_HasDataError;
        }

        //-------------------------------------------------------------------
        private void GUI_ShowErrorText(string text)
        {
            lblErrorText.Text = text;
            lblErrorText.BackColor = System.Drawing.Color.OrangeRed;
        }

        //-------------------------------------------------------------------
        private void GUI_ResetErrorText()
        {
            lblErrorText.Text = "";
            lblErrorText.BackColor = System.Drawing.SystemColors.Control;
        }

        //-------------------------------------------------------------------
        private bool  STATE_HasDataError
        {
            get
            {
                // Reads Rows[0], so this needs the grid to have been built with at least one row.
                // GUI_ShowRecipeTable always builds 32.
                int rowcount = dgv.Rows.Count;
                int colcount = dgv.Rows[0].Cells.Count;

                // Start in the first column which contains the line numbers
                for (int colcounter = 0; colcounter < colcount; colcounter++)
                {
                    for (int r = 0; r < rowcount; r++)
                    {
                        // NOTE: This is the style that is used for DATATYPE errors!
                        if (dgv.Rows[r].Cells[colcounter].Style.BackColor == System.Drawing.Color.OrangeRed)
                        {
                            // The label shows the copy's error text, not text about the cell found
                            // here.
                            GUI_ShowErrorText( plcCopy.GetError1 );
                            return true;
                        }
                    }
                }
                GUI_ResetErrorText();
                return false;
            }

        }

        //-------------------------------------------------------------------
        private void btnExport_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Export PLC recipe table to";
            dialog.DefaultExt = ".recipetable";
            dialog.Filter = "PSD RecipeTable (*.recipetable)|*.recipetable|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.FileName = string.Format("ExportRecipe{0}", PSD_core.DateTime_GetDateString( ));

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                 // Writes the whole copy with Save_StreamWriter; the default name is
                 // "ExportRecipe" followed by PSD_core's date string.
                 System.IO.StreamWriter sw = new System.IO.StreamWriter(dialog.FileName);
                 plcCopy.Save_StreamWriter(true, sw, AxisNo);
                 sw.Close();
            }
        }

        //-------------------------------------------------------------------
        private void btnImport_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Import PLC recipe table to";
            dialog.DefaultExt = ".recipetable";
            dialog.Filter = "PSD RecipeTable (*.recipetable)|*.recipetable|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // The chosen file is read through PSD_inifile and loaded into the copy for the
                // current axis. The redraw then shows the result and clears any error colours.
                PSD_inifile myini = new PSD_inifile( dialog.FileName);
                plcCopy.Load_IniFile(true, myini, AxisNo);
                GUI_ShowRecipeTable();
            }
        }

        //-------------------------------------------------------------------
        bool CellValuesSaved()
        {
            // Blocks OK and axis switching while any cell is marked as an error, and disables OK
            // until a later store recalculates it.
            if (STATE_HasDataError)
            {
                btnOK.Enabled = false;
                return false;
            }
            else
            {
                // Nur Werte, die nicht bereits in den LOC geschrieben wurden, müssen übernommen werden
                if (Cell_Modified_but_not_saved())
                {
                    // Stores a cell whose edit was started but not yet stored, so its value
                    // reaches the copy before the copy goes to the device.
                    Cell_StoreValue();
                }
                // Übernimme CopyPLC 1:1 in den LOC
                TheDevice.Axis(AxisNo).PLC.SetValues(plcCopy);
                return true;
            }
        }

        //-------------------------------------------------------------------
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (CellValuesSaved())
            {
                // Set only after the copy has been written to the device, so the caller sees OK
                // only when the values were taken over.
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        //-------------------------------------------------------------------
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        //-------------------------------------------------------------------
        // Eingabe: Upload = true
        // Eingabe: Download = false
        private void btnDownload_Click(object sender, EventArgs e)
        {
            if (!UlDl_Possible) return;
            // The first argument selects the direction: false here, true in btnUpload_Click. The
            // grid is not redrawn, which fits a transfer that sends the copy out and leaves it
            // unchanged.
            PSD_core.ULDL_PLC_RecipeTable(false, plcCopy, AxisNo);
        }

        //-------------------------------------------------------------------
        private void btnUpload_Click(object sender, EventArgs e)
        {
            if (!UlDl_Possible) return;
            // Upload can replace the copy's contents, so the grid is rebuilt from it afterwards.
            PSD_core.ULDL_PLC_RecipeTable(true, plcCopy, AxisNo);
            GUI_ShowRecipeTable( );
        }


        //-------------------------------------------------------------------
        private void btnA1_Click(object sender, EventArgs e)
        {
            if (AxisNo == 1) return;
            
            // The current axis's edits are committed to the device before the other axis is
            // loaded. When a cell holds an error, the switch does not happen.
            if (CellValuesSaved())
            {
               GUI_ShowRecipeTable(1);
            }
        }

        //-------------------------------------------------------------------
        private void btnA2_Click(object sender, EventArgs e)
        {
            if (AxisNo == 2) return;
            if (CellValuesSaved())
            {
                GUI_ShowRecipeTable(2);
            }
        }

        //-------------------------------------------------------------------
        private void btnA3_Click(object sender, EventArgs e)
        {
            if (AxisNo == 3) return;
            if (CellValuesSaved())
            {
                GUI_ShowRecipeTable(3);
            }
        }

        //-------------------------------------------------------------------
        void CELL_SetTestValues(int version)
        {
            string s = "";
            const int colcount = 11;
            const int rowcount = 32;

            // used the dgv but messing around with the dgv values will only application default code exceptions

            for (int col = 1; col <= colcount; col++)
            {
                for (int rowcounter = 1; rowcounter <= rowcount; rowcounter++)
                {
                    if (version == 1)
                    {
                        // Values encode column, row and axis. For example, with version 1, column
                        // 3, row 5 and axis 2 this gives 300 + 5 + 10000 = 10305. Column 11 gets a
                        // text value instead.
                        s = (col * 100 + rowcounter + (AxisNo - 1) * 10000).ToString();
                        if (col == 11)
                        {
                            s = string.Format("TEST_col{0} row{1} Axis{2}", col, rowcounter, AxisNo);
                        };
                    }
                    else
                    {
                        // Version 2 uses other factors: with column 3, row 5 and axis 2 this gives
                        // 600 + 5 + 10500 = 11105.
                        s = (col * 200 + rowcounter + (AxisNo - 1) * 10500).ToString();
                        if (col == 11)
                        {
                            s = string.Format("TEST2_c{0} r{1} Axis{2}", col, rowcounter, AxisNo);
                        };
                    }
                    // The result of set_COLrc is ignored here, and the redraw does not mark any
                    // cell as an error.
                    plcCopy.set_COLrc(rowcounter, col, s);
                }
            }
            GUI_ShowRecipeTable();
        }

        //-------------------------------------------------------------------
        // hinweis: alle daten der lokalen kopie der PLC-Recipe-Tabelle werden überschrieben
        void CELL_CopyFromAxisNo(int axisno)
        {
             PSD_Ax_PLC plc = null;

             // Reads the other axis's table as it currently is on the device, not any copy still
             // being edited in this form. Axis numbers other than 1 to 3 leave plc null, and the
             // method does nothing.
             if (axisno == 1) plc = TheDevice.Axis1.PLC;
             if (axisno == 2) plc = TheDevice.Axis2.PLC;
             if (axisno == 3) plc = TheDevice.Axis3.PLC;

             if (plc == null) return;

             const int colcount = 11;
             const int rowcount = 32;
             for (int col = 1; col <= colcount; col++)
             {
                 for (int r = 1; r <= rowcount; r++)
                 {
                     // Copies only columns 1 to 11 of rows 1 to 32, the same cells the grid shows,
                     // each through get_COLrc and set_COLrc.
                     plcCopy. set_COLrc(r, col,  plc.get_COLrc(r, col));
                 }
             }
             GUI_ShowRecipeTable();
        }

        //-------------------------------------------------------------------
        private void cmClearValues_Click(object sender, EventArgs e)
        {
            // Resets the values of the local copy only. The device keeps its values until the copy
            // is committed.
            plcCopy.ResetValues();
            GUI_ShowRecipeTable();
        }

        //-------------------------------------------------------------------
        private void cmSetTestValues2_Click(object sender, EventArgs e)
        {
            CELL_SetTestValues(2);
        }

        //-------------------------------------------------------------------
        private void cmSetTestValues1_Click(object sender, EventArgs e)
        {
            CELL_SetTestValues(1);
        }

        //-------------------------------------------------------------------
        private void menImportA1_Click(object sender, EventArgs e)
        {
            CELL_CopyFromAxisNo(1);
        }

        //-------------------------------------------------------------------
        private void menImportA2_Click(object sender, EventArgs e)
        {
            CELL_CopyFromAxisNo(2);
        }

        //-------------------------------------------------------------------
        private void menImportA3_Click(object sender, EventArgs e)
        {
            CELL_CopyFromAxisNo(3);
        }

        //-------------------------------------------------------------------
        private void menExportCSV_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.Title = "Export PLC recipe table to";
            dialog.DefaultExt = ".csv";
            dialog.Filter = "CSV file (*.csv)|*.csv|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            dialog.FileName = string.Format("ExportRecipe{0}", PSD_core.DateTime_GetDateString());

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Saves the copy for the current axis as CSV, using the same default name pattern
                // as the recipe-table export.
                plcCopy.Save_CSV(AxisNo, dialog.FileName);
            }
        }

        //-------------------------------------------------------------------
        private void menImportCSV_Click(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Title = "Import PLC recipe table from";
            dialog.DefaultExt = ".csv";
            dialog.Filter = "PSD RecipeTable (*.csv)|*.csv|All files (*.*)|*.*";
            dialog.FilterIndex = 1;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Loads the CSV file into the copy for the current axis, then rebuilds the grid so
                // the loaded values are shown without error colours.
                plcCopy.Load_CSV( AxisNo, dialog.FileName);
                GUI_ShowRecipeTable();
            }
        }

    }
}

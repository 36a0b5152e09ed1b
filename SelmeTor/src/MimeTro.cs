/*
 * Shows the given files in a grid, one row per IconFileInfo built from each name, and opens a
 * modal PropertiesForm on the single selected row. AutoGenerateColumns is off, so only the five
 * columns added in InitializeComponent appear, each bound by DataPropertyName. CellFormatting
 * swaps each Icon value for a cached Bitmap before it is painted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Helper;
using SelmeTor.Properties;

namespace SelmeTor
{
    /// <summary>
    /// The main window: lists the files to deploy and opens the Properties dialog of one of them.
    /// </summary>
    public class MimeTro : Form
    {
        /// <summary>
        /// PropertiesForm sets this to 1 when Global Credentials is saved with no username given.
        /// </summary>
        public static int GlobalCredentialsIsCheckedFlag = 0;

        private DataGridView FilesGrid;
        private Button PropertiesButton;
        /// <summary>
        /// Keyed by the Icon instance, so rows that return the same Icon object share one bitmap;
        /// entries are never removed while the window lives.
        /// </summary>
        private readonly Dictionary<Icon, Bitmap> iconBitmaps = new Dictionary<Icon, Bitmap>();

        public MimeTro(string[] fileNames)
        {
            InitializeComponent();
            FilesGrid.DataSource = fileNames.Select(fileName => new IconFileInfo(fileName)).ToList();
        }

        private void PropertiesButton_Click(object sender, EventArgs e)
        {
            // Both an empty selection and several selected rows end here, because the dialog works
            // on exactly one row.
            if (FilesGrid.SelectedRows.Count != 1)
            {
                MessageBox.Show(this, Resources.SELECT_SINGLE_ROW_MSG, Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            using (PropertiesForm propertiesForm = new PropertiesForm(FilesGrid.SelectedRows[0]))
            {
                propertiesForm.ShowDialog(this);
            }
        }

        /// <summary>
        /// Shows each file's icon as a bitmap, which the image column paints everywhere; each icon is
        /// converted once, not on every paint.
        /// </summary>
        private void FilesGrid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.Value is Icon icon)
            {
                if (!iconBitmaps.TryGetValue(icon, out Bitmap bitmap))
                {
                    bitmap = icon.ToBitmap();
                    iconBitmaps.Add(icon, bitmap);
                }
                e.Value = bitmap;
                e.FormattingApplied = true;
            }
        }

        private void InitializeComponent()
        {
            this.FilesGrid = new DataGridView();
            this.PropertiesButton = new Button();
            // 
            // FilesGrid
            // 
            this.FilesGrid.AutoGenerateColumns = false;
            this.FilesGrid.AllowUserToAddRows = false;
            this.FilesGrid.AllowUserToDeleteRows = false;
            this.FilesGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.FilesGrid.Columns.Add(new DataGridViewImageColumn { DataPropertyName = "Icon", HeaderText = "", Width = 30 });
            this.FilesGrid.Columns.Add(new DataGridViewCheckBoxColumn { Name = Constants.DATA_GRID_COLUMN_EXECUTE, DataPropertyName = "Execute", HeaderText = "Execute", Width = 60 });
            this.FilesGrid.Columns.Add(new DataGridViewTextBoxColumn { Name = Constants.DATA_GRID_COLUMN_FILENAME, DataPropertyName = "Name", HeaderText = "Name", ReadOnly = true, Width = 250 });
            this.FilesGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Size", HeaderText = "Size", ReadOnly = true });
            this.FilesGrid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = "Date", HeaderText = "Date", ReadOnly = true, Width = 150 });
            this.FilesGrid.Location = new System.Drawing.Point(12, 12);
            this.FilesGrid.Name = "FilesGrid";
            this.FilesGrid.RowHeadersVisible = false;
            this.FilesGrid.CellFormatting += new DataGridViewCellFormattingEventHandler(this.FilesGrid_CellFormatting);
            this.FilesGrid.Size = new System.Drawing.Size(660, 300);
            // 
            // PropertiesButton
            // 
            this.PropertiesButton.Location = new System.Drawing.Point(572, 324);
            this.PropertiesButton.Name = "PropertiesButton";
            this.PropertiesButton.Size = new System.Drawing.Size(100, 30);
            this.PropertiesButton.Text = "&Properties";
            this.PropertiesButton.Click += new EventHandler(this.PropertiesButton_Click);
            // 
            // MimeTro
            // 
            this.ClientSize = new System.Drawing.Size(684, 366);
            this.Controls.Add(this.FilesGrid);
            this.Controls.Add(this.PropertiesButton);
            this.Name = "MimeTro";
            this.Text = "SelmeTor";
        }
    }
}

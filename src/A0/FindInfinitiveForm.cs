/*
 * A fixed dialog where the user types a conjugated form and gets back the verbs it may come from.
 * The text goes to InfinitiveFinder, and each match becomes a row of a new DataTable that replaces
 * the grid's data source. A search runs from the search button or from Return in the text box, and
 * each search clears the box.
 */
namespace A0 {
    using System;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class FindInfinitiveForm : Form {
       private DataGridTextBoxColumn formColumn;
       private DataGridTextBoxColumn personColumn;
       private DataGridTextBoxColumn verbColumn;
       private DataGridTableStyle tableStyle;
       private TextBox searchBox;
       private DataGridTextBoxColumn tenseColumn;
       private Label formLabel;
       private Button okButton;
       private Button searchButton;
       private DataGrid grid;
       private PriteNor.ConjugationEngine conjugator;

       /// <summary>
       /// Each call builds a fresh table, so earlier results are dropped. When the finder returns
       /// null, the grid gets an empty table and shows no rows. The box is cleared right after its
       /// text is read.
       /// </summary>
       private void Search () {
          InfinitiveFinder p = new InfinitiveFinder (this.conjugator);
          InfinitiveMatch[] results = p.trouverInfinitif (this.searchBox.Text);
          this.searchBox.Text = "";
          // The table name "Verbe" and the four column names must equal the MappingName values of
          // the table style and its column styles. The DataGrid applies a style only to a table
          // whose name matches, and otherwise falls back to default columns.
          DataTable table = new DataTable ("Verbe");
          DataColumn column1 = new DataColumn ("Verbe", typeof (string));
          DataColumn column2 = new DataColumn ("Forme verbale", typeof (string));
          DataColumn column3 = new DataColumn ("Temps", typeof (string));
          DataColumn column4 = new DataColumn ("Personne", typeof (string));
          table.Columns.Add (column1);
          table.Columns.Add (column2);
          table.Columns.Add (column3);
          table.Columns.Add (column4);
          DataRow row;
          if (results != null) {
             foreach (InfinitiveMatch result in results) {
               row = table.NewRow ();
               row ["Verbe"] = result.GetVerbe ();
               row ["Forme verbale"] = result.GetForme ();
               row ["Temps"] = result.GetTemps ();
               row ["Personne"] = result.GetPers ();
               table.Rows.Add (row);
             }
          }
          this.grid.DataSource = table;
       }


       /// <summary>
       /// The engine is stored after the controls are built. Search, its only user, runs only from
       /// control events raised after construction.
       /// </summary>
       public FindInfinitiveForm (PriteNor.ConjugationEngine c) {
          this.InitializeComponent ();
          this.conjugator = c;
       }

       private void InitializeComponent () {
          this.grid = new DataGrid ();
          this.searchButton = new Button ();
          this.okButton = new Button ();
          this.formLabel = new Label ();
          this.tenseColumn = new DataGridTextBoxColumn ();
          this.searchBox = new TextBox ();
          this.tableStyle = new DataGridTableStyle ();
          this.verbColumn = new DataGridTextBoxColumn ();
          this.personColumn = new DataGridTextBoxColumn ();
          this.formColumn = new DataGridTextBoxColumn ();
          // BeginInit and SuspendLayout are paired with EndInit and ResumeLayout at the end of
          // this method, so the grid and form take all these settings together.
          this.grid.BeginInit ();
          base.SuspendLayout ();
          this.grid.BackgroundColor = Color.LightGray;
          this.grid.CaptionText = "Verbes retrouvés :";
          this.grid.DataMember = "";
          this.grid.HeaderForeColor = SystemColors.ControlText;
          this.grid.Location = new Point (8, 0x48);
          this.grid.Name = "dg";
          this.grid.PreferredColumnWidth = 150;
          this.grid.ReadOnly = true;
          this.grid.Size = new Size (0x240, 152);
          this.grid.TabIndex = 11;
          // The grid has a single table style, and the order of its column styles (verb, form,
          // tense, person) sets the display order.
          this.grid.TableStyles.AddRange (new DataGridTableStyle[] { this.tableStyle });
          this.searchButton.FlatStyle = FlatStyle.System;
          this.searchButton.Location = new Point (120, 0x20);
          this.searchButton.Name = "btnRecherche";
          this.searchButton.TabIndex = 3;
          this.searchButton.Text = "&Rechercher";
          this.searchButton.Click += new EventHandler (this.SearchButton_Click);
          // Setting DialogResult makes this button close the form when it is shown with
          // ShowDialog.
          this.okButton.DialogResult = DialogResult.OK;
          this.okButton.FlatStyle = FlatStyle.System;
          this.okButton.Location = new Point (0x1f8, 40);
          this.okButton.Name = "btnOK";
          this.okButton.TabIndex = 4;
          this.okButton.Text = "&OK";
          this.formLabel.Font = new Font ("Tahoma", 13f, FontStyle.Bold, GraphicsUnit.World);
          this.formLabel.ForeColor = SystemColors.ActiveCaption;
          this.formLabel.Location = new Point (8, 8);
          this.formLabel.Name = "textFormeVerbale";
          this.formLabel.Size = new Size (0xc0, 0x17);
          this.formLabel.TabIndex = 10;
          this.formLabel.Text = "Forme verbale à retrouver :";
          this.tenseColumn.Format = "";
          this.tenseColumn.HeaderText = "Temps";
          this.tenseColumn.MappingName = "Temps";
          this.tenseColumn.NullText = "-";
          this.tenseColumn.ReadOnly = true;
          this.tenseColumn.Width = 140;
          this.searchBox.Location = new Point (8, 0x20);
          this.searchBox.Name = "textRetrouve";
          this.searchBox.TabIndex = 0;
          this.searchBox.Text = "";
          this.searchBox.KeyDown += new KeyEventHandler (this.SearchBox_KeyDown);
          this.searchBox.KeyPress += new KeyPressEventHandler (this.SearchBox_KeyPress);
          this.tableStyle.DataGrid = this.grid;
          // The column widths 75, 130, 140 and 190 add up to 535, which fits inside the grid width
          // of 576.
          this.tableStyle.GridColumnStyles.AddRange (new DataGridColumnStyle[] { this.verbColumn, this.formColumn, this.tenseColumn, this.personColumn });
          this.tableStyle.HeaderForeColor = SystemColors.ControlText;
          this.tableStyle.MappingName = "Verbe";
          this.tableStyle.ReadOnly = true;
          this.verbColumn.Format = "";
          this.verbColumn.HeaderText = "Verbe";
          this.verbColumn.MappingName = "Verbe";
          this.verbColumn.NullText = "-";
          this.verbColumn.ReadOnly = true;
          this.verbColumn.Width = 0x4b;
          this.personColumn.Format = "";
          this.personColumn.HeaderText = "Personne";
          this.personColumn.MappingName = "Personne";
          this.personColumn.NullText = "-";
          this.personColumn.ReadOnly = true;
          this.personColumn.Width = 190;
          this.formColumn.Format = "";
          this.formColumn.HeaderText = "Forme verbale";
          this.formColumn.MappingName = "Forme verbale";
          this.formColumn.NullText = "-";
          this.formColumn.ReadOnly = true;
          this.formColumn.Width = 130;
          // Enter pressed on the form activates the search button, not OK.
          base.AcceptButton = this.searchButton;
          this.AutoScaleBaseSize = new Size (5, 13);
          base.ClientSize = new Size (0x252, 0xe8);
          base.Controls.Add (this.okButton);
          base.Controls.Add (this.searchButton);
          base.Controls.Add (this.searchBox);
          base.Controls.Add (this.formLabel);
          base.Controls.Add (this.grid);
          base.FormBorderStyle = FormBorderStyle.FixedDialog;
          base.MaximizeBox = false;
          base.MinimizeBox = false;
          base.Name = "FormRetrouveur";
          base.ShowInTaskbar = false;
          base.StartPosition = FormStartPosition.CenterParent;
          this.Text = "Retrouver une forme verbale";
          this.grid.EndInit ();
          base.ResumeLayout (false);
       }

       private void SearchButton_Click (object sender, EventArgs e) {
          this.Search ();
       }

       /// <summary>
       /// Escape empties the box and is marked handled. Return runs a search but is left unhandled
       /// here; the KeyPress handler then swallows the carriage-return character it produces.
       /// </summary>
       private void SearchBox_KeyDown (object sender, KeyEventArgs e) {
          if (e.KeyCode == Keys.Escape) {
             this.searchBox.Text = "";
             e.Handled = true;
          }
          if (e.KeyCode == Keys.Return) {
             this.Search ();
             e.Handled = false;
          }
       }

       /// <summary>
       /// Marking the carriage return as handled keeps the single-line box from acting on it after
       /// a Return search.
       /// </summary>
       private void SearchBox_KeyPress (object sender, KeyPressEventArgs e) {
          if (e.KeyChar == '\r') {
             e.Handled = true;
          }
       }
    }
}

/*
 * Shows a list of result files in a virtual ListView and lets the user sort them, rearrange and
 * resize columns, export, print, copy to the clipboard, drag, open, and delete them from the list
 * alone or from disk. The host passes a ResultsData to SetData. Its Files list is the source of
 * every row: Files is sorted in place, so row i of the list is always Files[i]. Its Display
 * settings choose the view mode, the columns and the sort. Rows are built on demand through
 * RetrieveVirtualItem and CacheVirtualItems and kept in an index-keyed cache, which must be
 * cleared whenever Files is reordered or the view changes. Removals are stored as XML records in
 * an undo handler so undo and redo can re-create or remove rows, and display changes are copied
 * into the saved last display.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using PelneRix.GeneralLib;
using PelneRix.UndoHandler;
using Microsoft.VisualBasic.FileIO;
using ResultsFiles.Data;

namespace ResultsFiles
{
    // virtual list: https://www.c-sharpcorner.com/uploadfile/32e736/display-item-in-list-view-control-with-sorting-in-C-Sharp/

    public class UctrlResultsFiles : UserControl, IComparer // ListViewItemComparer
    {
        /// <summary>
        /// The data on show. It is null until SetData, and the handlers below check it and do
        /// nothing while it is null.
        /// </summary>
        private ResultsData? _resultsData;
        /// <summary>
        /// Holds the delete and insert records. The delete commands group their records in one
        /// transaction, so a single undo restores a whole selection.
        /// </summary>
        private readonly UndoHandler _undoHandler;
        /// <summary>
        /// Raised, with this control as sender, after rows are added, deleted, removed by a
        /// refresh, undone or redone.
        /// </summary>
        public event Action<object> Modified;
        /// <summary>
        /// Raised when a row is activated. The handler gets the selected files and a callback, and
        /// calling the callback with true stops the control from opening the files itself.
        /// </summary>
        public event Action<object, List<ResultFile>, Action<bool>> RunFiles;
        /// <summary>
        /// Raised by the optional toolbar button that SetButton shows.
        /// </summary>
        public event Action<object> ButtonClicked;
        /// <summary>
        /// The document that print and preview both use. Its BeginPrint and PrintPage handlers are
        /// wired in the constructor.
        /// </summary>
        private readonly PrintDocument _printDocument;
        /// <summary>
        /// The Page Setup and print dialog choices are kept here between uses and applied to every
        /// later preview or print.
        /// </summary>
        private PageSettings _printPageSettings;
        private PrinterSettings _printPrinterSettings;
        /// <summary>
        /// Tab-separated lines of the list, header first, built in BeginPrint. _printLine is the
        /// index of the next line to draw and carries over from one page to the next.
        /// </summary>
        private string[] _printLines = [];
        private int _printLine;

        /// <summary>
        /// Container for the context menus and the image list, disposed in Dispose.
        /// </summary>
        private IContainer? components;
        private ListView lvwMain;
        /// <summary>
        /// The list view's small image list. The sort arrow on a header is looked up in it by image
        /// key.
        /// </summary>
        private ImageList ImageList1;
        private ToolStripButton tsbShortName;
        private ToolStripButton tsbLongName;
        private ToolStripButton tsbDetails;
        private SaveFileDialog SaveFileDialog1;
        private ToolStripSeparator ToolStripSeparator3;
        private ToolStripButton tsbListDelete;
        private ToolStripSeparator ToolStripSeparator2;
        private ToolStripLabel ToolStripLabel2;
        private ToolStripButton tsbListCut;
        private ToolStripButton tsbListCopy;
        private PageSetupDialog PageSetupDialog1;
        private ContextMenuStrip ContextMenuStrip1;
        private ToolStripMenuItem tsmColumns;
        private PrintDocument PrintDocument1;
        private PrintDialog PrintDialog1;
        private ToolStripMenuItem tsmPrintPreview;
        private ToolStripButton tsbFileDelete;
        private ToolStrip ToolStrip1;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbPrint;
        private ToolStripButton tsbRefresh;
        private ToolStripSeparator ToolStripSeparator1;
        private ToolStripLabel ToolStripLabel1;
        private ToolStripButton tsbOpenParent;
        private ToolStripButton tsbFileCut;
        private ToolStripButton tsbFileCopy;
        private ToolStripMenuItem tsmPrint;
        private ContextMenuStrip ContextMenuStrip2;
        private ToolStripMenuItem tsmPageSetup;
        private ToolStripSeparator ToolStripSeparator4;
        private ToolStripMenuItem tsmFileOpenFolder;
        private ToolStripMenuItem tsmFileOpen;
        private ToolStripMenuItem tsmFileCut;
        private ToolStripMenuItem tsmFileCopy;
        private ToolStripMenuItem tsmFileDelete;
        private ToolStripSeparator ToolStripSeparator5;
        private ToolStripMenuItem tsmListCut;
        private ToolStripMenuItem tsmListCopy;
        private ToolStripMenuItem tsmListDelete;
        private ToolStripSeparator ToolStripSeparator6;
        private ToolStripMenuItem tsmRefresh;
        private ToolStripSeparator ToolStripSeparator7;
        private ToolStripMenuItem tsmSelectAll;
        private ToolStripMenuItem tsmClear;
        private ToolStripSeparator ToolStripSeparator8;
        private ToolStripButton tsbOpen;
        /// <summary>
        /// Host-defined button, hidden until SetButton gives it an icon.
        /// </summary>
        private ToolStripButton tsbButton;
        private PrintPreviewDialog PrintPreviewDialog1;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbRedo;

        public UctrlResultsFiles()
        {
            // This must run first, because it creates every control that the later lines and
            // handlers use.
            InitializeComponent();

            _undoHandler = new UndoHandler();
            _printDocument = new PrintDocument();
            // Both handlers share _printLines and _printLine: BeginPrint fills them and PrintPage
            // consumes them page by page.
            _printDocument.BeginPrint += _printDocument_BeginPrint;
            _printDocument.PrintPage += _printDocument_PrintPage;
            _printPageSettings = new PageSettings();
            _printPrinterSettings = new PrinterSettings();
        }

        /// <summary>
        /// Replaces the shown data and rebuilds the buttons, headers and rows from its Display
        /// settings. The undo handler is not reset, so its records keep referring to files by their
        /// full name.
        /// </summary>
        public void SetData(ResultsData data)
        {
            _resultsData = data;
            Setup();
        }

        public void SetButton(Image? icon, string? toolTipText)
        {
            // A null icon hides the button, and any other icon shows it with the given tooltip.
            if (icon == null)
            {
                tsbButton.Visible = false;
                return;
            }
            
            tsbButton.Image = icon;
            tsbButton.ToolTipText = toolTipText;
            tsbButton.Visible = true;
        }

        /// <summary>
        /// The selected files, looked up by row index in Files, which works because a row's index
        /// is its file's index.
        /// </summary>
        public List<ResultFile> GetSelection()
        {
            return GetSelectionFiles();
        }

        /// <summary>
        /// Appends at the end of Files with no sort and no undo record. Raising VirtualListSize
        /// lets the list show the new last row, which stays at the end until the next SetupItems
        /// sorts Files.
        /// </summary>
        public void AddFile(ResultFile file)
        {
            if (_resultsData == null) return;
            
            _resultsData.Files.Add(file);
            lvwMain.VirtualListSize = _resultsData.Files.Count;
            Modified?.Invoke(this);
        }

        /// <summary>
        /// Works like AddFile for several files at once. A failure is reported rather than thrown,
        /// and Modified is then not raised.
        /// </summary>
        public void AddFiles(List<ResultFile> files)
        {
            if (_resultsData == null)
            {
                return;
            }

            try
            {
                _resultsData.Files.AddRange(files);
                lvwMain.VirtualListSize = _resultsData.Files.Count;
                Modified?.Invoke(this);
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        public void Undo()
            => HandleUndo();

        /// <summary>
        /// Empties Files without an undo record and without raising Modified.
        /// </summary>
        public void Clear()
        {
            // SetupItems then drops the cache and sets the list to zero rows.
            _resultsData?.Files.Clear();

            // make sure the ui is correct
            SetupItems();
        }

        /// <summary>
        /// Rows already built, keyed by row index. Since a key is an index into Files, any
        /// reordering of Files or change of view must clear the cache, as SetupItems and SetDisplay
        /// do.
        /// </summary>
        private readonly Dictionary<int, ListViewItem> _cache = new();

        /// <summary>
        /// The last range asked for by CacheVirtualItems. -1 means no range, so the next request
        /// always rebuilds.
        /// </summary>
        private int _lastCacheStart = -1;
        private int _lastCacheEnd = -1;

        /// <summary>
        /// Only Details mode keeps column widths. The width is written into the ResultsColumn
        /// carried in the header's Tag and then saved as the last display. In the name-only views a
        /// width change is not stored.
        /// </summary>
        private void lvwMain_ColumnWidthChanged(object sender, ColumnWidthChangedEventArgs e)
        {
            if (_resultsData == null)
            {
                return;
            }

            if (_resultsData.Display.FilesDisplayType == ResultsDisplaySettings.DisplayType.Details)
            {
                if (lvwMain.Columns[e.ColumnIndex].Tag is ResultsColumn col)
                {
                    col.Size = lvwMain.Columns[e.ColumnIndex].Width;
                }

                DisplayChanged();
            }
        }

        /// <summary>
        /// Rebuilds the panel's FilesColumns, whose objects the headers carry, in the new on-screen
        /// order; DisplayChanged then saves them as the last display. Each shown column is taken
        /// out, then all are put back by DisplayIndex, and finally the moved header is placed at
        /// its new index.
        /// </summary>
        private void lvwMain_ColumnReordered(object sender, ColumnReorderedEventArgs e)
        {
            var colArray = new ResultsColumn[lvwMain.Columns.Count];
            var lastDisplay = _resultsData?.Display;

            foreach (ColumnHeader col in lvwMain.Columns)
            {
                // The cast relies on SetupColumnHeaders putting a ResultsColumn in every header's
                // Tag.
                var resultsColumn = (ResultsColumn)col.Tag;
                lastDisplay?.FilesColumns.Remove(resultsColumn);
                // The shown columns are removed from FilesColumns and put back at its start, so
                // hidden columns end up after all the shown ones.
                colArray[col.DisplayIndex] = resultsColumn;
            }

            for (var j = 0; j < colArray.Length; j++)
            {
                lastDisplay?.FilesColumns.Insert(j, colArray[j]);
            }

            var column = (ResultsColumn)e.Header?.Tag;
            // Example: shown order A, B, C with C dragged from display index 2 to 0. The rebuild
            // gives A, B, C, then RemoveAt(2) takes out C and Insert(0, C) gives C, A, B.
            lastDisplay?.FilesColumns.RemoveAt(e.OldDisplayIndex);
            lastDisplay?.FilesColumns.Insert(e.NewDisplayIndex, column);

            DisplayChanged();
        }

        /// <summary>
        /// Clicking the current sort column again flips the direction, and clicking another column
        /// makes it the sort column, ascending. Example: clicking Size sorts by Size ascending,
        /// clicking it again sorts descending, and clicking Name then sorts by Name ascending. The
        /// header text is the column name, and it is stored as the sort key that Main.Sort gets.
        /// </summary>
        private void lvwMain_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            var col = lvwMain.Columns[e.Column];
            if (_resultsData == null)
            {
                return;
            }
            
            if (_resultsData.Display.FilesSortColumn == col.Text)
            {
                _resultsData.Display.FilesSortAscending = !_resultsData.Display.FilesSortAscending;
            }
            else
            {
                _resultsData.Display.FilesSortAscending = true;
                _resultsData.Display.FilesSortColumn = col.Text;
            }

            // Headers are rebuilt first so the arrow image follows the new direction, then rows
            // are re-sorted (SetupItems also drops the rows cached in the old order) and the
            // choice is saved as the last display.
            SetupColumnHeaders();
            SetupItems();
            DisplayChanged();
        }

        /// <summary>
        /// Activation with Ctrl or Shift held does nothing. Alt opens the files directly and skips
        /// RunFiles. Without modifiers FileShow lets the host handle the files first.
        /// </summary>
        private void lvwMain_ItemActivate(object sender, EventArgs e)
        {
            var modkeys = Control.ModifierKeys;
            if ((modkeys & Keys.Control) != Keys.Control && (modkeys & Keys.Shift) != Keys.Shift)
            {
                if ((modkeys & Keys.Alt) == Keys.Alt)
                {
                    FileOpen();
                    return;
                }

                FileShow();
            }
        }

        /// <summary>
        /// Dragged rows carry their full paths as a file drop. With Shift held a move is offered,
        /// and the rows leave the list through ListDelete, which records an undo entry, only if the
        /// target reports a move. The files on disk are left to the target. Without Shift a copy is
        /// offered and the list is unchanged.
        /// </summary>
        private void lvwMain_ItemDrag(object sender, ItemDragEventArgs e)
        {
            var dataObj = SetupDataObject();

            // Copy or drag & drop to Outlook or Explorer
            if ((Control.ModifierKeys & Keys.Shift) == Keys.Shift)
            {
                var result = lvwMain.DoDragDrop(dataObj, DragDropEffects.Move);
                if (result == DragDropEffects.Move)
                {
                    ListDelete();
                }
            }
            else
            {
                lvwMain.DoDragDrop(dataObj, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// Ctrl+Shift+O is also the File menu's shortcut; in the list it opens the selected files.
        /// </summary>
        private void lvwMain_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyData == (Keys.Control | Keys.Shift | Keys.O))
            {
                e.IsInputKey = true;
            }
        }

        /// <summary>
        /// Keys are grouped by modifier. Ctrl+Shift acts on the files on disk and on redo; Ctrl
        /// alone acts on the list, undo and export; no modifier gives Escape and F5. Any
        /// combination with Alt is ignored here. Handled is set first and reset in each default, so
        /// keys that are not listed still reach the control.
        /// </summary>
        private void lvwMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Alt)
            {
                return;
            }

            if (e.Shift && e.Control)
            {
                e.Handled = true;
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        DeSelectAll();
                        break;

                    case Keys.X:
                        FileCut();
                        break;

                    case Keys.C:
                        FileCopy();
                        break;

                    case Keys.Delete:
                        FileDelete();
                        break;

                    // Ctrl+Shift+Z is redo, and Ctrl+Z in the next group is undo.
                    case Keys.Z:
                        HandleRedo();
                        break;

                    case Keys.F:
                        FileOpenParent();
                        break;

                    case Keys.O:
                        FileOpen();
                        break;

                    default:
                        e.Handled = false;
                        break;
                }
            }
            else
            if (e.Control)
            {
                e.Handled = true;
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        DeSelectAll();
                        break;

                    case Keys.A:
                        SelectAll();
                        break;

                    case Keys.C:
                        ListCopy();
                        break;

                    case Keys.X:
                        ListCut();
                        break;

                    case Keys.Delete:
                        ListDelete();
                        break;

                    case Keys.E:
                        ExportData();
                        break;

                    case Keys.Z:
                        HandleUndo();
                        break;

                    default:
                        e.Handled = false;
                        break;
                }
            }
            else
            {
                e.Handled = true;
                switch (e.KeyCode)
                {
                    case Keys.Escape:
                        DeSelectAll();
                        break;

                    case Keys.F5:
                        RefreshResults();
                        break;

                    default:
                        e.Handled = false;
                        break;
                }
            }

        }

        private void UctrlResultsFiles_ClientSizeChanged(object sender, EventArgs e) => HandleResize();


        /// <summary>
        /// Returning true makes every character count as input to the control instead of being
        /// handled as a dialog key.
        /// </summary>
        protected override bool IsInputChar(char charCode) {

            // https://stackoverflow.com/questions/1166852/user-control-pickup-arrow-keys-cursor-keys

            return true;
        }

        /// <summary>
        /// The file and list commands and Clear Selection need a selection, and Select All needs at
        /// least one row. Columns and Refresh are not changed here.
        /// </summary>
        private void ContextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            var hasSelection = HasSelection;
            tsmFileOpen.Enabled = hasSelection;
            tsmFileOpenFolder.Enabled = hasSelection;
            tsmFileCut.Enabled = hasSelection;
            tsmFileCopy.Enabled = hasSelection;
            tsmFileDelete.Enabled = hasSelection;
            tsmListCut.Enabled = hasSelection;
            tsmListCopy.Enabled = hasSelection;
            tsmListDelete.Enabled = hasSelection;
            tsmClear.Enabled = hasSelection;
            tsmSelectAll.Enabled = lvwMain.Items.Count > 0;
        }

        /// <summary>
        /// The columns dialog works on FilesColumns and returns true when it is accepted. The
        /// forced SetDisplay then switches to Details and rebuilds even if Details is already
        /// shown.
        /// </summary>
        private void tsmColumns_Click(object sender, EventArgs e)
        {
            var frm = new frmResultsColumns();
            if (_resultsData == null)
            {
                return;
            }
            
            if (frm.Display(_resultsData.Display.FilesColumns))
            {
                SetDisplay(ResultsDisplaySettings.DisplayType.Details, true);
            }
        }

        private void tsmFileOpen_Click(object sender, EventArgs e)
        {
            FileOpen();
        }

        private void tsmFileOpenFolder_Click(object sender, EventArgs e)
        {
            FileOpenParent();
        }

        private void tsmFileCut_Click(object sender, EventArgs e)
        {
            FileCut();
        }

        private void tsmFileCopy_Click(object sender, EventArgs e)
        {
            FileCopy();
        }

        private void tsmFileDelete_Click(object sender, EventArgs e)
        {
            FileDelete();
        }

        private void tsmListCut_Click(object sender, EventArgs e)
        {
            ListCut();
        }

        private void tsmListCopy_Click(object sender, EventArgs e)
        {
            ListCopy();
        }

        private void tsmListDelete_Click(object sender, EventArgs e)
        {
            ListDelete();
        }

        private void tsmRefresh_Click(object sender, EventArgs e)
        {
            RefreshResults();
        }

        private void tsmSelectAll_Click(object sender, EventArgs e)
        {
            SelectAll();
        }

        private void tsmClear_Click(object sender, EventArgs e)
        {
            DeSelectAll();
        }

        private void tsmPageSetup_Click(object sender, EventArgs e)
        {
            // The dialog starts from the kept settings, and its settings replace them only when
            // the user clicks OK.
            PageSetupDialog1.PageSettings = _printPageSettings;
            PageSetupDialog1.PrinterSettings = _printPrinterSettings;

            if (PageSetupDialog1.ShowDialog() == DialogResult.OK)
            {
                _printPageSettings = PageSetupDialog1.PageSettings;
                _printPrinterSettings = PageSetupDialog1.PrinterSettings;
            }

        }

        // from MSDN PrintDocument example: https://msdn.microsoft.com/en-us/library/fthdccyz(v=vs.110).aspx

        /// <summary>
        /// Print and preview each start from the standard controller, since a preview or print
        /// dialog may leave its own on the document, and each takes the Page Setup choices.
        /// </summary>
        private void tsmPrintPreview_Click(object sender, EventArgs e)
        {
            _printDocument.PrintController = new StandardPrintController();
            _printDocument.PrinterSettings = _printPrinterSettings;
            PrintPreviewDialog1.Document = _printDocument;
            PrintPreviewDialog1.Document.DefaultPageSettings = _printPageSettings;
            PrintPreviewDialog1.ShowDialog(this);
        }

        private void tsmPrint_Click(object sender, EventArgs e)
        {
            // The dialog starts from the kept printer and page settings, and its choices are used
            // only for this print, not kept for the next one.
            _printDocument.PrinterSettings = _printPrinterSettings;
            PrintDialog1.Document = _printDocument;
            PrintDialog1.Document.DefaultPageSettings = _printPageSettings;

            if (PrintDialog1.ShowDialog() == DialogResult.OK)
            {
                // This will set the settings.
                _printDocument.DefaultPageSettings = PrintDialog1.Document.DefaultPageSettings;

                // This will ensure the collate is properly set.
                _printDocument.PrinterSettings = PrintDialog1.PrinterSettings;

                // This will finally print the document.
                _printDocument.PrintController = new StandardPrintController();
                _printDocument.Print();
            }
        }

        /// <summary>
        /// The lines to print are taken once per print, so a preview and the print that follows
        /// each start from the first line.
        /// </summary>
        private void _printDocument_BeginPrint(object sender, PrintEventArgs e)
        {
            // Splitting on Environment.NewLine matches what AppendLine writes, and
            // RemoveEmptyEntries drops the empty piece after the final newline as well as blank
            // lines. Example: "Name\r\na.txt\r\n" gives two lines on Windows.
            _printLines = _resultsData == null
                ? []
                : GetString(_resultsData.Files, SeparatorType.Tab).Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries);
            _printLine = 0;
        }

        /// <summary>
        /// Prints the list as it is shown: the column titles, then one line a row, each value in
        /// its own cell, the column widths scaled to fill the width between the margins and text
        /// that does not fit its cell cut, as many lines as fit a page, page after page.
        /// </summary>
        private void _printDocument_PrintPage(object sender, PrintPageEventArgs e)
        {
            var widths = lvwMain.Columns.Cast<ColumnHeader>().Select(col => (float)col.Width).ToArray();
            // Example: column widths 100, 200 and 100 with a margin width of 600 give a scale of
            // 1.5, so the printed cells are 150, 300 and 150 wide.
            var scale = e.MarginBounds.Width / widths.Sum();
            var lineHeight = lvwMain.Font.GetHeight(e.Graphics);
            float y = e.MarginBounds.Top;
            // A line is drawn only if its full height fits above the bottom margin. Otherwise it
            // is left for the next page.
            while (_printLine < _printLines.Length && y + lineHeight <= e.MarginBounds.Bottom)
            {
                float x = e.MarginBounds.Left;
                var values = _printLines[_printLine].Split('\t');
                // Values beyond the number of columns are not drawn.
                for (var i = 0; i < values.Length && i < widths.Length; i++)
                {
                    var text = values[i];
                    // Characters are cut from the end one at a time until the measured text fits
                    // the scaled cell. A cell too narrow for even one character prints empty.
                    while (text.Length > 0 && e.Graphics.MeasureString(text, lvwMain.Font).Width > widths[i] * scale)
                    {
                        text = text.Substring(0, text.Length - 1);
                    }

                    e.Graphics.DrawString(text, lvwMain.Font, Brushes.Black, x, y);
                    x += widths[i] * scale;
                }

                _printLine++;
                y += lineHeight;
            }

            // HasMorePages makes the print system call PrintPage again, which continues from
            // _printLine at the top of the next page.
            e.HasMorePages = _printLine < _printLines.Length;
        }

        private void tsbSave_Click(object sender, EventArgs e)
        {
            ExportData();
        }

        private void tsbPrint_Click(object sender, EventArgs e)
        {
            // Opens the Page Setup, Print Preview and Print menu at the pointer.
            ContextMenuStrip2.Show(MousePosition);
        }

        private void tsbButton_Click(object sender, EventArgs e)
        {
            try
            {
                // An exception from the host's handler is reported, not thrown.
                ButtonClicked?.Invoke(this);
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        private void tsbRefresh_Click(object sender, EventArgs e)
        {
            RefreshResults();
        }

        private void tsbOpen_Click(object sender, EventArgs e)
        {
            FileOpen();
        }

        private void tsbOpenParent_Click(object sender, EventArgs e)
        {
            FileOpenParent();
        }

        private void tsbFileCut_Click(object sender, EventArgs e)
        {
            FileCut();
        }

        private void tsbFileCopy_Click(object sender, EventArgs e)
        {
            FileCopy();
        }

        private void tsbFileDelete_Click(object sender, EventArgs e)
        {
            FileDelete();
        }

        private void tsbListCut_Click(object sender, EventArgs e)
        {
            ListCut();
        }

        private void tsbListCopy_Click(object sender, EventArgs e)
        {
            ListCopy();
        }

        private void tsbListDelete_Click(object sender, EventArgs e)
        {
            ListDelete();
        }

        private void tsbShortName_Click(object sender, EventArgs e)
        {
            // Without force, SetDisplay does nothing when this mode is already shown.
            SetDisplay(ResultsDisplaySettings.DisplayType.ShortName, false);
        }

        private void tsbLongName_Click(object sender, EventArgs e)
        {
            SetDisplay(ResultsDisplaySettings.DisplayType.LongName, false);
        }

        private void tsbDetails_Click(object sender, EventArgs e)
        {
            SetDisplay(ResultsDisplaySettings.DisplayType.Details, false);
        }

        private void tsbUndo_Click(object sender, EventArgs e)
        {
            HandleUndo();
        }

        private void tsbRedo_Click(object sender, EventArgs e)
        {
            HandleRedo();
        }

        /// <summary>
        /// compares 2 ListViewItems based on the sort set
        /// </summary>
        public int Compare(object? x, object? y)
        {
            // Anything that is not a ListViewItem compares as equal (0), so the sort never throws
            // on such input.
            if (x is not ListViewItem itemX || y is not ListViewItem itemY)
            {
                return 0;
            }

            return CompareFiles((ResultFile)itemX.Tag, (ResultFile)itemY.Tag);
        }

        /// <summary>
        /// Compares two files by the column of the view and the sort set. Every pair compares as
        /// equal when no data is set.
        /// </summary>
        private int CompareFiles(ResultFile fileX, ResultFile fileY)
        {
            int returnVal = 0;
            if (_resultsData == null)
            {
                return returnVal;
            }

            // The name-only views always sort on the name column they show, and only Details uses
            // FilesSortColumn. Any other display type leaves 0, so all pairs compare as equal.
            switch (_resultsData.Display.FilesDisplayType)
            {
                case ResultsDisplaySettings.DisplayType.ShortName:
                    returnVal = Main.Sort(Main.ColumnName, fileX, fileY);
                    break;

                case ResultsDisplaySettings.DisplayType.LongName:
                    returnVal = Main.Sort(Main.ColumnFullName, fileX, fileY);
                    break;

                case ResultsDisplaySettings.DisplayType.Details:
                    returnVal = Main.Sort(_resultsData.Display.FilesSortColumn, fileX, fileY);
                    break;
            }

            // Descending order negates the result. Example: if Main.Sort gives -1 for (a, b),
            // descending makes it 1, so b comes first.
            if (!_resultsData.Display.FilesSortAscending)
            {
                returnVal = -returnVal;
            }

            return returnVal;
        }

        private void Setup()
        {
            // Buttons, headers and rows are all rebuilt from the current Display settings.
            SetupButtons();
            SetupColumnHeaders();
            SetupItems();
        }

        private void SetupColumnHeaders()
        {
            if (_resultsData == null)
            {
                return;
            }

            // get the existing sort col (before we clear out)
            var orgCol = _resultsData.Display.FilesSortColumn;

            // Clearing the headers also drops their Tag links to the settings columns. They are
            // rebuilt below from FilesColumns, in that order.
            lvwMain.Columns.Clear();

            // load up the columns (from the Settings)
            foreach (var col in _resultsData.Display.FilesColumns)
            {
                bool visible;

                // ShortName and LongName show only their own column, whatever its Visible flag.
                // Details shows the columns marked Visible. If FilesColumns has no column with the
                // matching name, a name-only view ends up with no header.
                switch (_resultsData.Display.FilesDisplayType)
                {
                    case ResultsDisplaySettings.DisplayType.ShortName:
                        visible = col.Name == Main.ColumnName;
                        break;

                    case ResultsDisplaySettings.DisplayType.LongName:
                        visible = col.Name == Main.ColumnFullName;
                        break;

                    default:
                        visible = col.Visible;
                        break;
                }

                if (!visible)
                {
                    continue;
                }

                // Tag carries the settings column so that width changes, reordering and resizing
                // can reach it.
                var colHdr = new ColumnHeader
                {
                    Text = col.Name,
                    TextAlign = col.ColumnAlign,
                    Width = col.Size,
                    Tag = col
                };

                // Only the current sort column gets an arrow, pointing up for ascending and down
                // for descending.
                if (col.Name == orgCol)
                {
                    colHdr.ImageKey = _resultsData.Display.FilesSortAscending ? "col_up" : "col_down";
                }
                
                lvwMain.Columns.Add(colHdr);
            }

            // make sure we are sized correctly
            HandleResize();
        }

        private void SetupButtons()
        {
            if (_resultsData == null)
            {
                return;
            }
            
            // For the three known modes exactly one button ends up checked.
            tsbShortName.Checked = _resultsData.Display.FilesDisplayType == ResultsDisplaySettings.DisplayType.ShortName;
            tsbLongName.Checked = _resultsData.Display.FilesDisplayType == ResultsDisplaySettings.DisplayType.LongName;
            tsbDetails.Checked = _resultsData.Display.FilesDisplayType == ResultsDisplaySettings.DisplayType.Details;
        }

        private void SetupItems()
        {
            // clear any old data...
            _cache.Clear();
            // The cache and range are reset because sorting moves files to other indexes. A range
            // of -1 makes the next CacheVirtualItems rebuild.
            _lastCacheStart = -1;
            _lastCacheEnd = -1;

            // The list has zero rows while Files is sorted, and it gets the real count only after
            // sorting.
            lvwMain.VirtualListSize = 0;

            if (_resultsData == null)
            {
                return;
            }
            HandleSort();

            lvwMain.VirtualListSize = _resultsData.Files.Count;

            // rest is handled in the VM stuff below
        }

        private bool HasSelection => lvwMain.SelectedIndices.Count > 0;

        private List<ResultFile> GetSelectionFiles()
        {
            var files = new List<ResultFile>();
            if (_resultsData != null)
            {
                // The row index is also the index into Files, because the virtual list draws row i
                // from Files[i].
                foreach (int idx in lvwMain.SelectedIndices)
                {
                    files.Add(_resultsData.Files[idx]);
                }
            }

            return files;
        }

        private void FileShow()
        {
            if (!HasSelection)
            {
                return;
            }

            var files = GetSelectionFiles();
            try
            {
                var handled = false;
                // handled stays false unless a handler calls the callback with true. With no
                // handler the files are opened directly.
                RunFiles?.Invoke(this, files, h => handled = h);
                if (!handled)
                {
                    FileOpen(files);
                }
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        /// <summary>
        /// The virtual list draws row i from Files[i], so Files itself is put in the order of
        /// Compare. The sort is stable, so entries that compare equal keep their order.
        /// </summary>
        private void HandleSort()
        {
            if (_resultsData == null)
            {
                return;
            }

            var sorted = _resultsData.Files.OrderBy(file => file, Comparer<ResultFile>.Create(CompareFiles)).ToList();
            _resultsData.Files.Clear();
            _resultsData.Files.AddRange(sorted);
        }

        private void FileOpen()
        {
            try
            {
                FileOpen(GetSelectionFiles());
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        /// <summary>
        /// A failure on one file is reported and ends the loop, so the files after it are not
        /// opened.
        /// </summary>
        private static void FileOpen(List<ResultFile> items)
        {
            try
            {
                foreach (var item in items)
                {
                    PelneRix.GeneralLib.Main.OpenFile(item.FullName);
                }
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        private void FileOpenParent()
        {
            try
            {
                foreach (var item in GetSelection())
                {
                    // Each selected file gets its own folder opened, so a selection of several
                    // files from one folder opens that folder once per file.
                    PelneRix.GeneralLib.Main.OpenContainingFolder(item.FullName);
                }
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        private DataObject SetupDataObject()
        {
            var dataObj = new DataObject();

            // copy/cut file
            var sc = new List<string>();

            var files = GetSelectionFiles();
            foreach (var file in files)
            {
                sc.Add(file.FullName);
            }

            // "FileDrop" is the standard file-list format, holding an array of full paths that the
            // shell accepts for paste and drop.
            dataObj.SetData("FileDrop", sc.ToArray());
            return dataObj;
        }

        /// <summary>
        /// Puts the selected files on the clipboard as a cut. The "Preferred DropEffect" value
        /// tells the pasting program to move rather than copy. The list itself is not changed.
        /// </summary>
        private void FileCut()
        {
            try
            {
                var dataObj = SetupDataObject();

                // Tell Windows Explorer that this is a Cut instead of Copy
                // http://www.codeproject.com/Articles/4519/The-Information-an-IDataObject-can-give-you.aspx
                // This won't work: https://www.codeproject.com/Questions/38898/CSharp-How-to-cut-files-and-folders-from-one-fold
                byte[] dropEffect = [2, 0, 0, 0]; //2 = move, 5 = copy, https://www.codeproject.com/Questions/1253387/how-the-PreferredDropEffect-is-encoded
                using (var stream = new MemoryStream(4))
                {
                    stream.Write(dropEffect, 0, dropEffect.Length);
                    dataObj.SetData("Preferred DropEffect", stream);
                    // Passing true to SetDataObject leaves the data on the clipboard after the
                    // application exits.
                    Clipboard.Clear();
                    Clipboard.SetDataObject(dataObj, true);
                }
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        /// <summary>
        /// Works like FileCut, except that the drop effect asks the pasting program to copy.
        /// </summary>
        private void FileCopy()
        {
            try
            {
                var dataObj = SetupDataObject();

                // Tell Windows Explorer that this is a Copy
                // http://www.codeproject.com/Articles/4519/The-Information-an-IDataObject-can-give-you.aspx
                byte[] dropEffect = [5, 0, 0, 0]; //2 = move, 5 = copy, https://www.codeproject.com/Questions/1253387/how-the-PreferredDropEffect-is-encoded
                using (var stream = new MemoryStream(4))
                {
                    stream.Write(dropEffect, 0, dropEffect.Length);
                    dataObj.SetData("Preferred DropEffect", stream);
                    Clipboard.Clear();
                    Clipboard.SetDataObject(dataObj, true);
                }
            }
            catch (Exception ex)
            {
                PelneRix.GeneralLib.Main.ReportError(ex);
            }
        }

        /// <summary>
        /// Undo records keep each file as an XML string so that a removed row can be rebuilt with
        /// all of its values.
        /// </summary>
        private static string ResultFileToXML(ResultFile resultFile)
        {
            return PelneRix.GeneralLib.Main.ObjectToXmlString(resultFile);
        }

        private static ResultFile ResultFileFromXML(string resultFileXML)
        {
            return PelneRix.GeneralLib.Main.ObjectFromXMLString<ResultFile>(resultFileXML);
        }

        /// <summary>
        /// Deletes the selected files and folders from disk, after the user confirms, and removes
        /// them from the list.
        /// </summary>
        private void FileDelete()
        {
            if (_resultsData == null)
            {
                return;
            }

            var selection = GetSelection();
            if (selection.Count > 0)
            {
                // confirm delete
                var frm = new frmResultsQuery();
                
                if (!frm.Display(frmResultsQuery.enActionType.eFilesDelete,
                    $"{lvwMain.SelectedIndices.Count} File(s)/Folder(s) to be removed. Do you want to remove them from the fiel system and list?"))
                {
                    return;
                }

                // Items go to the recycle bin. The undo records cover only the list rows, so an
                // undo puts a row back but does not restore the file on disk.
                _undoHandler.UndoBeginTrans("delete");
                try
                {
                    foreach (var file in selection)
                    {
                        var fullFilename = file.FullName;
                        // A path that exists neither as a folder nor as a file is only removed
                        // from the list.
                        if (Directory.Exists(fullFilename))
                        {
                            FileSystem.DeleteDirectory(fullFilename, UIOption.OnlyErrorDialogs,
                                RecycleOption.SendToRecycleBin);
                        }
                        else if (File.Exists(fullFilename))
                        {
                            FileSystem.DeleteFile(fullFilename, UIOption.OnlyErrorDialogs,
                                RecycleOption.SendToRecycleBin);
                        }

                        // pull out of the collection (or UI will update)
                        _resultsData.Files.Remove(file);
                        _undoHandler.UndoDeleteItem(null, ResultFileToXML(file));
                    }
                }
                catch (Exception ex)
                {
                    // An exception stops the loop. Files handled before it stay deleted and
                    // recorded, and the transaction is still closed and the list rebuilt below.
                    PelneRix.GeneralLib.Main.ReportError(ex);
                }

                _undoHandler.UndoEndTrans();
                lvwMain.VirtualListSize = _resultsData.Files.Count;
                SetupItems();
                Modified?.Invoke(this);
            }
        }

        /// <summary>
        /// Copies the rows as tab-separated text with a header line, then removes them from the
        /// list through an undoable ListDelete. The files on disk are left alone.
        /// </summary>
        private void ListCut()
        {
            Clipboard.SetText(GetString(GetSelectionFiles(), SeparatorType.Tab));
            ListDelete();
        }

        private void ListCopy()
        {
            Clipboard.SetText(GetString(GetSelectionFiles(), SeparatorType.Tab));
        }

        /// <summary>
        /// Removes the selected rows from the list only. Every removal is recorded as a delete
        /// inside one transaction, so one undo brings back the whole selection.
        /// </summary>
        private void ListDelete()
        {
            if (_resultsData == null)
            {
                return;
            }

            var selection = GetSelection();
            if (selection.Count > 0)
            {
                _undoHandler.UndoBeginTrans("delete");
                try
                {
                    foreach (var file in selection)
                    {
                        // pull out of the collection (or UI will update)
                        _resultsData.Files.Remove(file);
                        _undoHandler.UndoDeleteItem(null, ResultFileToXML(file));
                    }
                }
                catch (Exception ex)
                {
                    PelneRix.GeneralLib.Main.ReportError(ex);
                }

                _undoHandler.UndoEndTrans();
                lvwMain.VirtualListSize = _resultsData.Files.Count;
                SetupItems();
                Modified?.Invoke(this);
            }
        }

        private void RefreshResults()
        {
            if (_resultsData == null)
            {
                return;
            }

            // Missing files are collected here and removed after the loop, because Files cannot
            // change while foreach is enumerating it.
            var removeList = new List<ResultFile>();

            // refresh
            foreach (var file in _resultsData.Files)
            {
                if (file.Exists())
                {
                    file.Refresh();
                }
                else
                {
                    removeList.Add(file);
                }
            }

            if (removeList.Count > 0)
            {
                // confirm delete
                var frm = new frmResultsQuery();
                // If the user declines, the missing files stay in the list.
                if (frm.Display(frmResultsQuery.enActionType.eResultsRefresh,
                    $"{removeList.Count} File(s)/Folder(s) not found. Do you want to remove them from the list?"))
                {
                    _undoHandler.UndoBeginTrans("refresh");
                    foreach (var file in removeList)
                    {
                        // pull out of the collection (or UI will update)
                        _resultsData.Files.Remove(file);
                        _undoHandler.UndoDeleteItem(null, ResultFileToXML(file));
                    }

                    _undoHandler.UndoEndTrans();
                    Modified?.Invoke(this);
                }
            }

            // now update the UI
            SetupItems();
        }

        private void SelectAll()
        {
            if (_resultsData == null)
            {
                return;
            }
        
            try
            {
                // BeginUpdate and EndUpdate prevent a redraw for every added index, and the
                // finally block ends the update even if adding an index throws.
                lvwMain.BeginUpdate();

                lvwMain.SelectedIndices.Clear();
                for (var i = 0; i < _resultsData.Files.Count; i++)
                {
                    lvwMain.SelectedIndices.Add(i);
                }
            }
            finally
            {
                lvwMain.EndUpdate();
            }
        }

        private void DeSelectAll()
        {
            lvwMain.SelectedIndices.Clear();
        }

        /// <summary>
        /// Output formats for GetString. ExportData picks one from the save dialog's filter index,
        /// while copying and printing use Tab.
        /// </summary>
        private enum SeparatorType
        {
            Csv = 1,
            Tab,
            Space
        }

        /// <summary>
        /// Builds a header line of the current column titles, then one line per file. In Details
        /// mode the values come from the Visible settings columns in order, which must match the
        /// header count so that only the last field has no separator. Example with three columns
        /// and CSV: "Name","Size","Date" and then "a.txt","12",….
        /// </summary>
        private string GetString(List<ResultFile> files, SeparatorType separatorType)
        {
            var sb = new StringBuilder();

            // With no columns the result is empty, so there is nothing to copy, export or print.
            int lastColNo = lvwMain.Columns.Count - 1;
            if (lastColNo < 0)
            {
                return sb.ToString();
            }

            // construct header line
            for (var i = 0; i <= lastColNo; i++)
            {
                AppendItem(separatorType, sb, i, lastColNo, lvwMain.Columns[i].Text);
            }

            sb.AppendLine();

            // construct data lines
            for (var di = 0; di < files.Count; di++)
            {
                var file = files[di];
                var line = new StringBuilder();

                // _resultsData is read only inside this loop, so an empty file list gives just the
                // header line even when no data is set.
                switch (_resultsData.Display.FilesDisplayType)
                {
                    case ResultsDisplaySettings.DisplayType.ShortName:
                        AppendItem(separatorType, line, 0, lastColNo, Main.GetDisplayValue(Main.ColumnName, file));
                        break;

                    case ResultsDisplaySettings.DisplayType.LongName:
                        AppendItem(separatorType, line, 0, lastColNo, Main.GetDisplayValue(Main.ColumnFullName, file));
                        break;

                    case ResultsDisplaySettings.DisplayType.Details:
                        // di2 counts only the visible columns, so each value lands at its header's
                        // position. Example: Name shown, Path hidden and Size shown put Name at 0
                        // and Size at 1. lastColNo is then 1, so Size ends the line.
                        var di2 = 0;
                        foreach (var col in _resultsData.Display.FilesColumns)
                        {
                            if (col.Visible)
                            {
                                AppendItem(separatorType, line, di2, lastColNo, Main.GetDisplayValue(col.Name, file));
                                di2++;
                            }
                        }

                        break;
                }
                
                sb.AppendLine(line.ToString());
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes one field. Every column before lastColNo is followed by the separator, and the
        /// last column is not. A null value is written as an empty field so the columns stay
        /// aligned. A CSV field is put inside double quotes, its own double quotes doubled.
        /// </summary>
        private static void AppendItem(SeparatorType separatorType, StringBuilder line, int colNo, int lastColNo, string? text)
        {
            text ??= string.Empty;

            if (separatorType == SeparatorType.Csv)
            {
                // Example: the value a"b is written as "a""b".
                text = "\"" + text.Replace("\"", "\"\"") + "\"";
            }

            // Example: three tab-separated values a, b and c become a, tab, b, tab, c, with
            // nothing after c.
            if (colNo < lastColNo)
            {
                switch (separatorType)
                {
                    case SeparatorType.Csv:
                        line.Append(text).Append(',');
                        break;

                    case SeparatorType.Tab:
                        line.Append(text).Append('\t');
                        break;

                    case SeparatorType.Space:
                        line.Append(text).Append(' ');
                        break;
                }
            }
            else
            {
                // last col
                line.Append(text);
            }
        }

        private void ExportData()
        {
            if (_resultsData == null)
            {
                return;
            }

            try
            {
                if (SaveFileDialog1.ShowDialog() == DialogResult.OK)
                {
                    string txt;
                    // Filter 1 (CSV) and 4 (All Files) use the default CSV, filter 2 uses tabs and
                    // filter 3 uses spaces.
                    switch (SaveFileDialog1.FilterIndex)
                    {
                        case 2:
                            txt = GetString(_resultsData.Files, SeparatorType.Tab);
                            break;

                        case 3:
                            txt = GetString(_resultsData.Files, SeparatorType.Space);
                            break;

                        default:
                            txt = GetString(_resultsData.Files, SeparatorType.Csv);
                            break;
                    }
                    // An existing file is overwritten. WriteAllText writes UTF-8 without a byte
                    // order mark.
                    File.WriteAllText(SaveFileDialog1.FileName, txt);
                }
            }
            catch (Exception ex)
            {
                // Only the exception's message is reported.
                PelneRix.GeneralLib.Main.ReportError(ex.Message);
            }
        }

        /// <summary>
        /// Builds the row for one file. In Details mode the first visible column's value becomes the
        /// item text and later ones become subitems. A null value is an empty cell, so the values
        /// after it stay under their own headers. If nothing was produced (no data, or no visible
        /// column) the row falls back to the file name.
        /// </summary>
        private ListViewItem? CreateListViewItem(ResultsDisplaySettings.DisplayType display, ResultFile file)
        {
            ListViewItem? item = null;
            
            if (_resultsData != null)
            {
                switch (display)
                {
                    case ResultsDisplaySettings.DisplayType.ShortName:
                        item = new ListViewItem(Main.GetDisplayValue(Main.ColumnName, file));
                        break;

                    case ResultsDisplaySettings.DisplayType.LongName:
                        item = new ListViewItem(Main.GetDisplayValue(Main.ColumnFullName, file));
                        break;

                    case ResultsDisplaySettings.DisplayType.Details:
                        foreach (var col in _resultsData.Display.FilesColumns)
                        {
                            if (col.Visible)
                            {
                                var value = Main.GetDisplayValue(col.Name, file);
                          
                                // An empty string keeps the value's cell, so later values stay
                                // under their own headers.
                                if (value == null)
                                {
                                    value = string.Empty;
                                }
                            
                                if (item == null)
                                {
                                    item = new ListViewItem(value);
                                }
                                else
                                {
                                    item.SubItems.Add(value);
                                }
                            }
                        }
                        break;
                }
            }

            // The name-only views and a Details view with no visible column all end with a row
            // here, so the result is never null.
            item ??= new ListViewItem(Main.GetDisplayValue(Main.ColumnName, file));

            return item;
        }
        
        /// <summary>
        /// Switches the view mode and saves it. force rebuilds even when the mode is unchanged,
        /// which the columns dialog needs after it changes the column set.
        /// </summary>
        private void SetDisplay(ResultsDisplaySettings.DisplayType display, bool force)
        {
            if (_resultsData == null)
            {
                return;
            }
            
            if (_resultsData.Display.FilesDisplayType != display || force) // set the list view
            {
                // Cached rows were built for the old mode, so they must be dropped.
                _cache.Clear();
                _resultsData.Display.FilesDisplayType = display;
                // Any sort column is cleared and the direction reset to ascending. Details then
                // sorts by an empty column name until a header is clicked.
                if (!string.IsNullOrEmpty(_resultsData.Display.FilesSortColumn))
                {
                    _resultsData.Display.FilesSortColumn = string.Empty;
                    _resultsData.Display.FilesSortAscending = true;
                }

                // The new mode is saved first, and Setup then rebuilds the buttons, headers and
                // rows for it.
                DisplayChanged();
                Setup();
            }
        }

        /// <summary>
        /// Copies the view mode, sort column and direction into Main.Options.LastDisplay. It does
        /// nothing when there is no saved display.
        /// </summary>
        private void DisplayChanged()
        {
            if (_resultsData == null)
            {
                return;
            }

            var display = _resultsData.Display;
            var lastDisplay = Main.Options.LastDisplay;
            if (lastDisplay == null)
            {
                return;
            }

            lastDisplay.FilesDisplayType = display.FilesDisplayType;
            lastDisplay.FilesSortColumn = display.FilesSortColumn;
            lastDisplay.FilesSortAscending = display.FilesSortAscending;

            // only need to save the columns if in details mode
            if (display.FilesDisplayType == ResultsDisplaySettings.DisplayType.Details)
            {
                lastDisplay.FilesColumns.Clear();
                foreach (var col in display.FilesColumns)
                {
                    lastDisplay.FilesColumns.Add(col.Clone());
                }
            }
        }

        /// <summary>
        /// Gives the remaining client width to one column: the first with AutoAdjust set, or else
        /// the last column. Example: with a client width of 550, a 3D border width of 2 (4 for both
        /// sides) and other columns of 200 and 150, the auto column becomes 196. If nothing is
        /// left, the width stays as it is.
        /// </summary>
        private void HandleResize()
        {
            var borderSizeWidth = SystemInformation.Border3DSize.Width * 2;
            var avail = lvwMain.ClientSize.Width - borderSizeWidth;

            var autoCol = lvwMain.Columns.Count - 1;

            // pull out the one to auto-resize
            if (autoCol >= 0)
            {
                foreach (ColumnHeader col in lvwMain.Columns)
                {
                    if (col.Tag is ResultsColumn { AutoAdjust: true })
                    {
                        autoCol = col.Index;
                        break;
                    }
                }

                foreach (ColumnHeader col in lvwMain.Columns)
                {
                    if (col.Index != autoCol)
                    {
                        avail -= col.Width;
                    }
                }

                if (avail > 0)
                {
                    lvwMain.Columns[autoCol].Width = avail;
                }
            }
        }

        /// <summary>
        /// Finds the first file whose FullName matches exactly, using a case-sensitive compare.
        /// Undo and redo use it to find an inserted row again by its name.
        /// </summary>
        private ResultFile? LookupFilename(string filename)
        {
            if (_resultsData == null)
            {
                return null;
            }

            foreach (var f in _resultsData.Files)
            {
                if (f.FullName == filename)
                {
                    return f;
                }
            }

            return null;
        }

        private void HandleRedo()
        {
            if (_undoHandler.CanRedo)
            {
                // Replaying a redo record writes the opposite record onto the undo side. A later
                // undo can then reverse it again.
                var item = _undoHandler.GetRedoItem();
                if (item == null)
                {
                    return;
                }

                if (item is UndoItemTrans itemTrans)
                {
                    _undoHandler.UndoBeginTrans(itemTrans.Name);
                    // Items are popped from a stack, so the last record written is replayed first.
                    // The transaction's items are used up as they are replayed.
                    while (itemTrans.Items.Count > 0)
                    {
                        var transItem = itemTrans.Items.Pop();
                        if (transItem != null)
                        {
                            HandleRedoItem(transItem);
                        }
                    }

                    _undoHandler.UndoEndTrans();
                }
                else
                {
                    HandleRedoItem(item);
                }

                Modified?.Invoke(this);
            }

            // This runs even when there is nothing to redo, so the rows are always re-sorted and
            // rebuilt.
            SetupItems();
        }

        private void HandleRedoItem(UndoItem item)
        {
            if (_resultsData == null)
            {
                return;
            }

            // A delete record adds the file back and writes an insert on the undo side. An insert
            // record removes the named file and writes a delete on the undo side. A record whose
            // data or file cannot be found is skipped.
            switch (item)
            {
                case UndoItemDelete itemDelete:
                    {
                        // undoing a delete = re-inserting
                        var data = itemDelete.Data;
                        if (data == null)
                        {
                            break;
                        }

                        var resultFile = ResultFileFromXML(data);
                        if (resultFile == null)
                        {
                            break;
                        }

                        _resultsData.Files.Add(resultFile);
                        _undoHandler.UndoInsertItem(resultFile.FullName);

                        break;
                    }

                case UndoItemInsert itemInsert:
                    {
                        // undoing an insert = deleting
                        var itemReference = itemInsert.ItemReference;
                        if (itemReference == null)
                        {
                            break;
                        }

                        // now locate this to delete
                        var file = LookupFilename(itemReference);
                        if (file == null)
                        {
                            break;
                        }

                        _resultsData.Files.Remove(file);
                        _undoHandler.UndoDeleteItem(null, ResultFileToXML(file));
                        break;
                    }
            }
        }

        private void HandleUndo()
        {
            // This mirrors HandleRedo with the sides swapped: the records replayed here write
            // their opposites onto the redo side.
            if (_undoHandler.CanUndo)
            {
                var item = _undoHandler.GetUndoItem();
                if (item == null)
                {
                    return;
                }

                if (item is UndoItemTrans itemTrans)
                {
                    _undoHandler.RedoBeginTrans(itemTrans.Name);
                    while (itemTrans.Items.Count > 0)
                    {
                        var transItem = itemTrans.Items.Pop();
                        if (transItem != null)
                        {
                            HandleUndoItem(transItem);
                        }
                    }

                    _undoHandler.RedoEndTrans();
                }
                else
                {
                    HandleUndoItem(item);
                }

                Modified?.Invoke(this);
            }

            SetupItems();
        }

        private void HandleUndoItem(UndoItem item)
        {
            if (_resultsData == null)
            {
                return;
            }

            // Example of a full cycle: ListDelete records a delete of a.txt. Undo adds a.txt back
            // and records a redo insert of its name. Redo then finds a.txt by name, removes it and
            // records a new undo delete.
            switch (item)
            {
                case UndoItemDelete itemDelete:
                    {
                        // undoing a delete = re-inserting
                        var data = itemDelete.Data;
                        if (data == null)
                        {
                            break;
                        }

                        var resultFile = ResultFileFromXML(data);
                        if (resultFile == null)
                        {
                            break;
                        }

                        _resultsData.Files.Add(resultFile);
                        _undoHandler.RedoInsertItem(resultFile.FullName);

                        break;
                    }

                case UndoItemInsert itemInsert:
                    {
                        // undoing an insert = deleting
                        var itemReference = itemInsert.ItemReference;
                        if (itemReference == null)
                        {
                            break;
                        }

                        // now locate this to delete
                        var file = LookupFilename(itemReference);
                        if (file == null)
                        {
                            break;
                        }

                        _resultsData.Files.Remove(file);
                        _undoHandler.RedoDeleteItem(null, ResultFileToXML(file));
                        break;
                    }
            }
        }

        private void lvwMain_RetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            if (_resultsData == null)
            {
                return;
            }
            
            // A row built earlier is reused. The cache is keyed by index, so it stays valid only
            // until Files is reordered.
            if (_cache.TryGetValue(e.ItemIndex, out var cachedItem))
            {
                e.Item = cachedItem;
                return;
            }

            // Row e.ItemIndex is always built from Files[e.ItemIndex].
            var item = CreateListViewItem(_resultsData.Display.FilesDisplayType, _resultsData.Files[e.ItemIndex]);
            if (item == null)
            {
                return;
            }

            _cache[e.ItemIndex] = item;
            e.Item = item;
        }

        private void lvwMain_CacheVirtualItems(object sender, CacheVirtualItemsEventArgs e)
        {
            if (_resultsData == null)
            {
                return;
            }

            // only update if we need to - avoid rebuilding the same cache
            if (e.StartIndex == _lastCacheStart && e.EndIndex == _lastCacheEnd)
            {
                return;
            }

            _lastCacheStart = e.StartIndex;
            _lastCacheEnd = e.EndIndex;

            // Example: after a range of 0–20, a request for 10–30 removes rows 0–9, keeps 10–20
            // and builds 21–30.
            var stale = _cache.Keys.Where(k => k < e.StartIndex || k > e.EndIndex).ToList();
            foreach (var key in stale)
            {
                _cache.Remove(key);
            }

            for (int i = e.StartIndex; i <= e.EndIndex; i++)
            {
                if (!_cache.ContainsKey(i))
                {
                    // The ! is safe to use because CreateListViewItem falls back to a name row and
                    // never returns null.
                    _cache[i] = CreateListViewItem(_resultsData.Display.FilesDisplayType, _resultsData.Files[i])!;
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            try
            {
                // base.Dispose runs in the finally block, so it runs even if disposing the
                // container throws.
                if (disposing && components != null)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        /// <summary>
        /// Builds the toolbar, both context menus, the dialogs and the list view, and wires their
        /// events. VirtualMode makes the list ask RetrieveVirtualItem for each row instead of
        /// holding items. The shortcut strings on the menu items are labels only, and the keys
        /// themselves are handled in lvwMain_KeyDown.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(UctrlResultsFiles));
            lvwMain = new ListView();
            ContextMenuStrip1 = new ContextMenuStrip(components);
            tsmColumns = new ToolStripMenuItem();
            ToolStripSeparator6 = new ToolStripSeparator();
            tsmFileOpenFolder = new ToolStripMenuItem();
            tsmFileOpen = new ToolStripMenuItem();
            ToolStripSeparator5 = new ToolStripSeparator();
            tsmListCut = new ToolStripMenuItem();
            tsmListCopy = new ToolStripMenuItem();
            tsmListDelete = new ToolStripMenuItem();
            ToolStripSeparator4 = new ToolStripSeparator();
            tsmFileCut = new ToolStripMenuItem();
            tsmFileCopy = new ToolStripMenuItem();
            tsmFileDelete = new ToolStripMenuItem();
            ToolStripSeparator7 = new ToolStripSeparator();
            tsmRefresh = new ToolStripMenuItem();
            ToolStripSeparator8 = new ToolStripSeparator();
            tsmSelectAll = new ToolStripMenuItem();
            tsmClear = new ToolStripMenuItem();
            ImageList1 = new ImageList(components);
            SaveFileDialog1 = new SaveFileDialog();
            ToolStripSeparator3 = new ToolStripSeparator();
            ToolStripSeparator2 = new ToolStripSeparator();
            ToolStripLabel2 = new ToolStripLabel();
            PageSetupDialog1 = new PageSetupDialog();
            PrintDocument1 = new PrintDocument();
            tsmPrint = new ToolStripMenuItem();
            PrintDialog1 = new PrintDialog();
            ContextMenuStrip2 = new ContextMenuStrip(components);
            tsmPageSetup = new ToolStripMenuItem();
            tsmPrintPreview = new ToolStripMenuItem();
            ToolStrip1 = new ToolStrip();
            tsbSave = new ToolStripButton();
            tsbPrint = new ToolStripButton();
            tsbRefresh = new ToolStripButton();
            tsbButton = new ToolStripButton();
            ToolStripSeparator1 = new ToolStripSeparator();
            tsbListCut = new ToolStripButton();
            tsbListCopy = new ToolStripButton();
            tsbListDelete = new ToolStripButton();
            tsbUndo = new ToolStripButton();
            tsbRedo = new ToolStripButton();
            ToolStripLabel1 = new ToolStripLabel();
            tsbOpenParent = new ToolStripButton();
            tsbOpen = new ToolStripButton();
            tsbFileCut = new ToolStripButton();
            tsbFileCopy = new ToolStripButton();
            tsbFileDelete = new ToolStripButton();
            tsbShortName = new ToolStripButton();
            tsbLongName = new ToolStripButton();
            tsbDetails = new ToolStripButton();
            PrintPreviewDialog1 = new PrintPreviewDialog();
            ContextMenuStrip1.SuspendLayout();
            ContextMenuStrip2.SuspendLayout();
            ToolStrip1.SuspendLayout();
            SuspendLayout();

            // lvwMain
            lvwMain.ContextMenuStrip = ContextMenuStrip1;
            lvwMain.Dock = DockStyle.Fill;
            lvwMain.FullRowSelect = true;
            lvwMain.Location = new Point(0, 25);
            lvwMain.Margin = new Padding(4, 3, 4, 3);
            lvwMain.Name = "lvwMain";
            lvwMain.Size = new Size(550, 350);
            lvwMain.SmallImageList = ImageList1;
            lvwMain.TabIndex = 37;
            lvwMain.UseCompatibleStateImageBehavior = false;
            lvwMain.View = View.Details;
            lvwMain.VirtualMode = true;
            lvwMain.CacheVirtualItems += lvwMain_CacheVirtualItems;
            lvwMain.ColumnClick += lvwMain_ColumnClick;
            lvwMain.ColumnReordered += lvwMain_ColumnReordered;
            lvwMain.ColumnWidthChanged += lvwMain_ColumnWidthChanged;
            lvwMain.ItemActivate += lvwMain_ItemActivate;
            lvwMain.ItemDrag += lvwMain_ItemDrag;
            lvwMain.RetrieveVirtualItem += lvwMain_RetrieveVirtualItem;
            lvwMain.KeyDown += lvwMain_KeyDown;
            lvwMain.PreviewKeyDown += lvwMain_PreviewKeyDown;

            // ContextMenuStrip1
            ContextMenuStrip1.Items.AddRange(new ToolStripItem[]
            {
                tsmColumns, ToolStripSeparator6, tsmFileOpenFolder, tsmFileOpen, ToolStripSeparator5,
                tsmListCut, tsmListCopy, tsmListDelete, ToolStripSeparator4, tsmFileCut, tsmFileCopy,
                tsmFileDelete, ToolStripSeparator7, tsmRefresh, ToolStripSeparator8, tsmSelectAll, tsmClear
            });
            ContextMenuStrip1.Name = "ContextMenuStrip1";
            ContextMenuStrip1.Size = new Size(246, 298);
            ContextMenuStrip1.Opening += ContextMenuStrip1_Opening;

            // tsmColumns
            tsmColumns.Name = "tsmColumns";
            tsmColumns.Size = new Size(245, 22);
            tsmColumns.Text = "Columns...";
            tsmColumns.Click += tsmColumns_Click;

            // ToolStripSeparator6
            ToolStripSeparator6.Name = "ToolStripSeparator6";
            ToolStripSeparator6.Size = new Size(242, 6);

            // tsmFileOpenFolder
            tsmFileOpenFolder.Name = "tsmFileOpenFolder";
            tsmFileOpenFolder.ShortcutKeyDisplayString = "";
            tsmFileOpenFolder.Size = new Size(245, 22);
            tsmFileOpenFolder.Text = "Open Containing Folder";
            tsmFileOpenFolder.Click += tsmFileOpenFolder_Click;

            // tsmFileOpen
            tsmFileOpen.Name = "tsmFileOpen";
            tsmFileOpen.ShortcutKeyDisplayString = "Alt + Dbl Click";
            tsmFileOpen.Size = new Size(245, 22);
            tsmFileOpen.Text = "Open File/Folder";
            tsmFileOpen.Click += tsmFileOpen_Click;

            // ToolStripSeparator5
            ToolStripSeparator5.Name = "ToolStripSeparator5";
            ToolStripSeparator5.Size = new Size(242, 6);

            // tsmListCut
            tsmListCut.Name = "tsmListCut";
            tsmListCut.ShortcutKeyDisplayString = "Ctrl+X";
            tsmListCut.Size = new Size(245, 22);
            tsmListCut.Text = "List Cut";
            tsmListCut.Click += tsmListCut_Click;

            // tsmListCopy
            tsmListCopy.Name = "tsmListCopy";
            tsmListCopy.ShortcutKeyDisplayString = "Ctrl+C";
            tsmListCopy.Size = new Size(245, 22);
            tsmListCopy.Text = "List Copy";
            tsmListCopy.Click += tsmListCopy_Click;

            // tsmListDelete
            tsmListDelete.Name = "tsmListDelete";
            tsmListDelete.ShortcutKeyDisplayString = "Ctrl+Delete";
            tsmListDelete.Size = new Size(245, 22);
            tsmListDelete.Text = "List Delete";
            tsmListDelete.Click += tsmListDelete_Click;

            // ToolStripSeparator4
            ToolStripSeparator4.Name = "ToolStripSeparator4";
            ToolStripSeparator4.Size = new Size(242, 6);

            // tsmFileCut
            tsmFileCut.Name = "tsmFileCut";
            tsmFileCut.ShortcutKeyDisplayString = "Ctrl+Shift+X";
            tsmFileCut.Size = new Size(245, 22);
            tsmFileCut.Text = "File Cut";
            tsmFileCut.Click += tsmFileCut_Click;

            // tsmFileCopy
            tsmFileCopy.Name = "tsmFileCopy";
            tsmFileCopy.ShortcutKeyDisplayString = "Ctrl+Shift+C";
            tsmFileCopy.Size = new Size(245, 22);
            tsmFileCopy.Text = "File Copy";
            tsmFileCopy.Click += tsmFileCopy_Click;

            // tsmFileDelete
            tsmFileDelete.Name = "tsmFileDelete";
            tsmFileDelete.ShortcutKeyDisplayString = "Ctrl+Shift+Delete";
            tsmFileDelete.Size = new Size(245, 22);
            tsmFileDelete.Text = "File Delete";
            tsmFileDelete.Click += tsmFileDelete_Click;

            // ToolStripSeparator7
            ToolStripSeparator7.Name = "ToolStripSeparator7";
            ToolStripSeparator7.Size = new Size(242, 6);

            // tsmRefresh
            tsmRefresh.Name = "tsmRefresh";
            tsmRefresh.ShortcutKeyDisplayString = "F5";
            tsmRefresh.Size = new Size(245, 22);
            tsmRefresh.Text = "Refresh";
            tsmRefresh.Click += tsmRefresh_Click;

            // ToolStripSeparator8
            ToolStripSeparator8.Name = "ToolStripSeparator8";
            ToolStripSeparator8.Size = new Size(242, 6);

            // tsmSelectAll
            tsmSelectAll.Name = "tsmSelectAll";
            tsmSelectAll.ShortcutKeyDisplayString = "Ctrl+A";
            tsmSelectAll.Size = new Size(245, 22);
            tsmSelectAll.Text = "Select All";
            tsmSelectAll.Click += tsmSelectAll_Click;

            // tsmClear
            tsmClear.Name = "tsmClear";
            tsmClear.Size = new Size(245, 22);
            tsmClear.Text = "Clear Selection";
            tsmClear.Click += tsmClear_Click;

            // ImageList1
            ImageList1.ColorDepth = ColorDepth.Depth32Bit;
            ImageList1.ImageSize = new Size(16, 16);
            ImageList1.TransparentColor = Color.Magenta;

            // SaveFileDialog1
            SaveFileDialog1.DefaultExt = "txt";
            SaveFileDialog1.Filter = "Comma Seperated Files  (*.CSV)|*.csv|Tab Seperated Files (*.TXT)|*.txt|Text Files (*.TXT)|*.txt|All Files (*.*)|*.*";
            SaveFileDialog1.SupportMultiDottedExtensions = true;
            SaveFileDialog1.Title = "Export File List:";

            // ToolStripSeparator3
            ToolStripSeparator3.Name = "ToolStripSeparator3";
            ToolStripSeparator3.Size = new Size(6, 25);

            // ToolStripSeparator2
            ToolStripSeparator2.Name = "ToolStripSeparator2";
            ToolStripSeparator2.Size = new Size(6, 25);

            // ToolStripLabel2
            ToolStripLabel2.BackColor = Color.Transparent;
            ToolStripLabel2.Name = "ToolStripLabel2";
            ToolStripLabel2.Size = new Size(28, 22);
            ToolStripLabel2.Text = "List:";

            // PageSetupDialog1
            PageSetupDialog1.ShowNetwork = false;

            // tsmPrint
            tsmPrint.Name = "tsmPrint";
            tsmPrint.Size = new Size(152, 22);
            tsmPrint.Text = "Print...";
            tsmPrint.Click += tsmPrint_Click;

            // PrintDialog1
            PrintDialog1.UseEXDialog = true;

            // ContextMenuStrip2
            ContextMenuStrip2.Items.AddRange(new ToolStripItem[] { tsmPageSetup, tsmPrintPreview, tsmPrint });
            ContextMenuStrip2.Name = "ContextMenuStrip3";
            ContextMenuStrip2.Size = new Size(153, 70);

            // tsmPageSetup
            tsmPageSetup.Name = "tsmPageSetup";
            tsmPageSetup.Size = new Size(152, 22);
            tsmPageSetup.Text = "Page Setup...";
            tsmPageSetup.Click += tsmPageSetup_Click;

            // tsmPrintPreview
            tsmPrintPreview.Name = "tsmPrintPreview";
            tsmPrintPreview.Size = new Size(152, 22);
            tsmPrintPreview.Text = "Print Preview...";
            tsmPrintPreview.Click += tsmPrintPreview_Click;

            // ToolStrip1
            ToolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            ToolStrip1.Items.AddRange(new ToolStripItem[]
            {
                tsbSave, tsbPrint, tsbRefresh, tsbButton, ToolStripSeparator1, ToolStripLabel2, tsbListCut,
                tsbListCopy, tsbListDelete, tsbUndo, tsbRedo, ToolStripSeparator3, ToolStripLabel1,
                tsbOpenParent, tsbOpen, tsbFileCut, tsbFileCopy, tsbFileDelete, ToolStripSeparator2,
                tsbShortName, tsbLongName, tsbDetails
            });
            ToolStrip1.Location = new Point(0, 0);
            ToolStrip1.Name = "ToolStrip1";
            ToolStrip1.RenderMode = ToolStripRenderMode.System;
            ToolStrip1.Size = new Size(550, 25);
            ToolStrip1.TabIndex = 41;
            ToolStrip1.Text = "ToolStrip1";

            // tsbSave
            tsbSave.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbSave.Image = (Image)resources.GetObject("tsbSave.Image");
            tsbSave.ImageTransparentColor = Color.Magenta;
            tsbSave.Name = "tsbSave";
            tsbSave.Size = new Size(23, 22);
            tsbSave.Text = "ToolStripButton2";
            tsbSave.ToolTipText = "Export view contents (<ctrl>E)";
            tsbSave.Click += tsbSave_Click;

            // tsbPrint
            tsbPrint.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbPrint.Image = (Image)resources.GetObject("tsbPrint.Image");
            tsbPrint.ImageTransparentColor = Color.Magenta;
            tsbPrint.Name = "tsbPrint";
            tsbPrint.Size = new Size(23, 22);
            tsbPrint.Text = "ToolStripButton1";
            tsbPrint.ToolTipText = "Print view contents";
            tsbPrint.Click += tsbPrint_Click;

            // tsbRefresh
            tsbRefresh.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbRefresh.Image = (Image)resources.GetObject("tsbRefresh.Image");
            tsbRefresh.ImageTransparentColor = Color.Magenta;
            tsbRefresh.Name = "tsbRefresh";
            tsbRefresh.Size = new Size(23, 22);
            tsbRefresh.Text = "ToolStripButton1";
            tsbRefresh.ToolTipText = "Refresh Details (F5)";
            tsbRefresh.Click += tsbRefresh_Click;

            // tsbButton
            tsbButton.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbButton.Image = (Image)resources.GetObject("tsbButton.Image");
            tsbButton.ImageTransparentColor = Color.Magenta;
            tsbButton.Name = "tsbButton";
            tsbButton.Size = new Size(23, 22);
            tsbButton.Text = "ToolStripButton1";
            tsbButton.ToolTipText = "View files";
            tsbButton.Visible = false;
            tsbButton.Click += tsbButton_Click;

            // ToolStripSeparator1
            ToolStripSeparator1.Name = "ToolStripSeparator1";
            ToolStripSeparator1.Size = new Size(6, 25);

            // tsbListCut
            tsbListCut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbListCut.Image = (Image)resources.GetObject("tsbListCut.Image");
            tsbListCut.ImageTransparentColor = Color.Magenta;
            tsbListCut.Name = "tsbListCut";
            tsbListCut.Size = new Size(23, 22);
            tsbListCut.Text = "ToolStripButton3";
            tsbListCut.ToolTipText = "Cut List Item(s)   (<ctrl>X)";
            tsbListCut.Click += tsbListCut_Click;

            // tsbListCopy
            tsbListCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbListCopy.Image = (Image)resources.GetObject("tsbListCopy.Image");
            tsbListCopy.ImageTransparentColor = Color.Magenta;
            tsbListCopy.Name = "tsbListCopy";
            tsbListCopy.Size = new Size(23, 22);
            tsbListCopy.Text = "ToolStripButton4";
            tsbListCopy.ToolTipText = "Copy List Item(s)  (<ctrl>C)";
            tsbListCopy.Click += tsbListCopy_Click;

            // tsbListDelete
            tsbListDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbListDelete.Image = (Image)resources.GetObject("tsbListDelete.Image");
            tsbListDelete.ImageTransparentColor = Color.Magenta;
            tsbListDelete.Name = "tsbListDelete";
            tsbListDelete.Size = new Size(23, 22);
            tsbListDelete.Text = "ToolStripButton5";
            tsbListDelete.ToolTipText = "Delete List Item(s) (<ctrl><Delete>)";
            tsbListDelete.Click += tsbListDelete_Click;

            // tsbUndo
            tsbUndo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbUndo.Image = (Image)resources.GetObject("tsbUndo.Image");
            tsbUndo.ImageTransparentColor = Color.Magenta;
            tsbUndo.Name = "tsbUndo";
            tsbUndo.Size = new Size(23, 22);
            tsbUndo.Text = "ToolStripButton1";
            tsbUndo.ToolTipText = "Undo (<ctrl> Z)";
            tsbUndo.Click += tsbUndo_Click;

            // tsbRedo
            tsbRedo.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbRedo.Image = (Image)resources.GetObject("tsbRedo.Image");
            tsbRedo.ImageTransparentColor = Color.Magenta;
            tsbRedo.Name = "tsbRedo";
            tsbRedo.Size = new Size(23, 22);
            tsbRedo.Text = "ToolStripButton1";
            tsbRedo.ToolTipText = "Redo (<ctrl><shift> Z)";
            tsbRedo.Click += tsbRedo_Click;

            // ToolStripLabel1
            ToolStripLabel1.BackColor = Color.Transparent;
            ToolStripLabel1.Name = "ToolStripLabel1";
            ToolStripLabel1.Size = new Size(28, 22);
            ToolStripLabel1.Text = "File:";

            // tsbOpenParent
            tsbOpenParent.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbOpenParent.Image = (Image)resources.GetObject("tsbOpenParent.Image");
            tsbOpenParent.ImageTransparentColor = Color.Magenta;
            tsbOpenParent.Name = "tsbOpenParent";
            tsbOpenParent.Size = new Size(23, 22);
            tsbOpenParent.Text = "ToolStripButton2";
            tsbOpenParent.ToolTipText = "Open containing folder (<ctrl><shift>F)";
            tsbOpenParent.Click += tsbOpenParent_Click;

            // tsbOpen
            tsbOpen.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbOpen.Image = (Image)resources.GetObject("tsbOpen.Image");
            tsbOpen.ImageTransparentColor = Color.Magenta;
            tsbOpen.Name = "tsbOpen";
            tsbOpen.Size = new Size(23, 22);
            tsbOpen.Text = "ToolStripButton1";
            tsbOpen.ToolTipText = "Open File/Folder (<ctrl><shift>O)";
            tsbOpen.Click += tsbOpen_Click;

            // tsbFileCut
            tsbFileCut.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFileCut.Image = (Image)resources.GetObject("tsbFileCut.Image");
            tsbFileCut.ImageTransparentColor = Color.Magenta;
            tsbFileCut.Name = "tsbFileCut";
            tsbFileCut.Size = new Size(23, 22);
            tsbFileCut.Text = "ToolStripButton3";
            tsbFileCut.ToolTipText = "Cut File(s)  (<ctrl><shift>X)";
            tsbFileCut.Click += tsbFileCut_Click;

            // tsbFileCopy
            tsbFileCopy.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFileCopy.Image = (Image)resources.GetObject("tsbFileCopy.Image");
            tsbFileCopy.ImageTransparentColor = Color.Magenta;
            tsbFileCopy.Name = "tsbFileCopy";
            tsbFileCopy.Size = new Size(23, 22);
            tsbFileCopy.Text = "ToolStripButton4";
            tsbFileCopy.ToolTipText = "Copy File(s) (<ctrl><shift>C)";
            tsbFileCopy.Click += tsbFileCopy_Click;

            // tsbFileDelete
            tsbFileDelete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbFileDelete.Image = (Image)resources.GetObject("tsbFileDelete.Image");
            tsbFileDelete.ImageTransparentColor = Color.Magenta;
            tsbFileDelete.Name = "tsbFileDelete";
            tsbFileDelete.Size = new Size(23, 22);
            tsbFileDelete.Text = "ToolStripButton5";
            tsbFileDelete.ToolTipText = "Delete File(s)  (<ctrl><shift><Delete>)";
            tsbFileDelete.Click += tsbFileDelete_Click;

            // tsbShortName
            tsbShortName.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbShortName.Image = (Image)resources.GetObject("tsbShortName.Image");
            tsbShortName.ImageTransparentColor = Color.Magenta;
            tsbShortName.Name = "tsbShortName";
            tsbShortName.Size = new Size(23, 22);
            tsbShortName.Text = "ToolStripButton1";
            tsbShortName.ToolTipText = "Display File Name";
            tsbShortName.Click += tsbShortName_Click;

            // tsbLongName
            tsbLongName.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbLongName.Image = (Image)resources.GetObject("tsbLongName.Image");
            tsbLongName.ImageTransparentColor = Color.Magenta;
            tsbLongName.Name = "tsbLongName";
            tsbLongName.Size = new Size(23, 22);
            tsbLongName.Text = "ToolStripButton2";
            tsbLongName.ToolTipText = "Display Full File Name";
            tsbLongName.Click += tsbLongName_Click;

            // tsbDetails
            tsbDetails.DisplayStyle = ToolStripItemDisplayStyle.Image;
            tsbDetails.Image = (Image)resources.GetObject("tsbDetails.Image");
            tsbDetails.ImageTransparentColor = Color.Magenta;
            tsbDetails.Name = "tsbDetails";
            tsbDetails.Size = new Size(23, 22);
            tsbDetails.Text = "ToolStripButton3";
            tsbDetails.ToolTipText = "Display File Details";
            tsbDetails.Click += tsbDetails_Click;

            // PrintPreviewDialog1
            PrintPreviewDialog1.AutoScrollMargin = new Size(0, 0);
            PrintPreviewDialog1.AutoScrollMinSize = new Size(0, 0);
            PrintPreviewDialog1.ClientSize = new Size(400, 300);
            PrintPreviewDialog1.Enabled = true;
            PrintPreviewDialog1.Icon = (Icon)resources.GetObject("PrintPreviewDialog1.Icon");
            PrintPreviewDialog1.Name = "PrintPreviewDialog1";
            PrintPreviewDialog1.Visible = false;

            // UctrlResultsFiles
            AutoScaleDimensions = new SizeF(7f, 15f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(lvwMain);
            Controls.Add(ToolStrip1);
            Margin = new Padding(4, 3, 4, 3);
            Name = "UctrlResultsFiles";
            Size = new Size(550, 375);
            ClientSizeChanged += UctrlResultsFiles_ClientSizeChanged;
            ContextMenuStrip1.ResumeLayout(false);
            ContextMenuStrip2.ResumeLayout(false);
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}

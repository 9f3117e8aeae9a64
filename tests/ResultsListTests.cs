/*
 * Each test starts with one document whose results list holds four entries, b.txt, a.log, c.txt
 * and the folder dir, with sizes 30, 10 and 20 bytes for the files. The list is driven by calling
 * its protected handlers (OnKeyDown, OnColumnClick, OnItemActivate) and by clicking private
 * tool-strip items looked up by field name. Rows are read by index up to VirtualListSize in
 * display order, so sorting and deletion show up as changes to that array. The results options are
 * shared, so Dispose resets them, and the print tests need a PDF printer that writes into the
 * user's PDF folder and the pdftotext tool.
 */
using System.Diagnostics;
using EZFileFinder.MainForms;
using EZFileFinder.PartControls;
using PelneRix.OptionsHandler;
using PelneRix.TabControl;
using ResultsFiles;
using ResultsFiles.Data;
using Xunit;

namespace EZFileFinder.Tests;

/// <summary>
/// The results list of a document: views, columns, sort, list and file operations, undo,
/// refresh, export, show files and print.
/// </summary>
public class ResultsListTests : UITest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so these fields are set afresh by the constructor
    /// every time.
    /// </summary>
    private readonly DocumentForm _document;
    private readonly UctrlResultsFiles _results;
    private readonly ListView _list;

    public ResultsListTests()
    {
        // The sizes make size order (a.log, c.txt, b.txt) differ from both name order and
        // insertion order.
        File.WriteAllText(Path.Combine(_folder, "b.txt"), new string('b', 30));
        File.WriteAllText(Path.Combine(_folder, "a.log"), new string('a', 10));
        File.WriteAllText(Path.Combine(_folder, "c.txt"), new string('c', 20));
        Directory.CreateDirectory(Path.Combine(_folder, "dir"));
        _document = ResultsDocument();
        UI.Find<UCResults>(_document).AddFiles(new[] { "b.txt", "a.log", "c.txt", "dir" }.Select(name => new ResultFile(Path.Combine(_folder, name))).ToList());
        _results = UI.Find<UctrlResultsFiles>(_document);
        _list = UI.Find<ListView>(_results, "lvwMain");
    }

    /// <summary>
    /// Column choices, widths and the refresh answer live in the shared results options, as the
    /// column test shows they carry over to new documents, so they are reset after each test.
    /// </summary>
    public override void Dispose()
    {
        base.Dispose();
        ((IOptions)ResultsFiles.Main.Options).ClassReset();
    }

    /// <summary>
    /// Selects the second page of tclOne before the results controls are used.
    /// </summary>
    private DocumentForm ResultsDocument()
    {
        var document = NewDocument();
        UI.Find<TabControl>(document, "tclOne").SelectedIndex = 1;
        return document;
    }

    /// <summary>
    /// First-column text of every row, indexed from 0 to VirtualListSize - 1.
    /// </summary>
    private string[] Rows => Enumerable.Range(0, _list.VirtualListSize).Select(i => _list.Items[i].Text).ToArray();

    private static string[] Columns(ListView list) => list.Columns.Cast<ColumnHeader>().Select(c => c.Text).ToArray();

    /// <summary>
    /// Fetches a private tool-strip item by field name and runs its handlers through PerformClick,
    /// with no need for the item to be shown.
    /// </summary>
    private void Click(string item) => ((ToolStripItem)UI.Field(_results, item)).PerformClick();

    /// <summary>
    /// Calls the list's protected OnKeyDown directly, so no menu shortcut can take the key first.
    /// </summary>
    private void Key(Keys keys) => UI.Call(_list, "OnKeyDown", new KeyEventArgs(keys));

    private void Select(params int[] rows)
    {
        // Clears first so earlier selections don't stay; the indices are display rows.
        _list.SelectedIndices.Clear();
        foreach (var row in rows)
            _list.SelectedIndices.Add(row);
    }

    [Fact]
    public void ViewsAndColumnsAreKeptForNewDocuments()
    {
        // The default view has these three columns.
        Assert.Equal(["Name", "Size", "Modified Date"], Columns(_list));
        // A value that a file lacks is an empty cell, and the values after it stay under their
        // headers.
        UI.Find<UCResults>(_document).AddFiles([new ResultFile(Path.Combine(_folder, "a.log")) { LeafName = null }]);
        // Row 4 is the entry just added; only its name and size cells are compared, and the size
        // still sits in the second cell.
        Assert.Equal(["", "10 B"], _list.Items[4].SubItems.Cast<ListViewItem.ListViewSubItem>().Take(2).Select(cell => cell.Text));
        Click("tsbLongName");
        Assert.Equal(["Full Name"], Columns(_list));
        Assert.Contains(Path.Combine(_folder, "a.log"), Rows);
        Click("tsbShortName");
        Assert.Equal(["Name"], Columns(_list));

        UI.OnNextDialog(dialog =>
        {
            var box = UI.Find<CheckedListBox>(dialog);
            // The Extension entry is found by its text, so its position in the box doesn't matter.
            box.SetItemChecked(box.Items.Cast<object>().ToList().FindIndex(i => i.ToString() == "Extension"), true);
            UI.Press(dialog, "OK");
        });
        Click("tsmColumns");
        Assert.Equal(["Name", "Size", "Modified Date", "Extension"], Columns(_list));
        _list.Columns[1].Width = 77;

        // A new document must pick up both the added column and the width of 77.
        var next = UI.Find<ListView>(UI.Find<UctrlResultsFiles>(ResultsDocument()), "lvwMain");
        Assert.Equal(["Name", "Size", "Modified Date", "Extension"], Columns(next));
        Assert.Equal(77, next.Columns[1].Width);
    }

    [Fact]
    public void AColumnClickSortsTheRowsAndASecondReversesThem()
    {
        // Column 1 is Size: ascending gives 10, 20 and 30 bytes, with the folder last.
        UI.Call(_list, "OnColumnClick", new ColumnClickEventArgs(1));
        Assert.Equal(["a.log", "c.txt", "b.txt", "dir"], Rows);
        Assert.Equal("col_up", _list.Columns[1].ImageKey);

        // A second click on the same column reverses the whole order, so the folder comes first,
        // and the header image switches to col_down.
        UI.Call(_list, "OnColumnClick", new ColumnClickEventArgs(1));
        Assert.Equal(["dir", "b.txt", "c.txt", "a.log"], Rows);
        Assert.Equal("col_down", _list.Columns[1].ImageKey);
    }

    [Fact]
    public void ListCopyCutDeleteUndoRedoAndSelection()
    {
        // Rows 0 and 2 are b.txt and c.txt; the copy is a header line plus one tab-separated line
        // per row, and only name and size are compared because dates vary.
        Select(0, 2);
        Key(Keys.Control | Keys.C);
        var lines = Clipboard.GetText().Split([Environment.NewLine], StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal("Name\tSize\tModified Date", lines[0]);
        Assert.Equal(["b.txt\t30 B", "c.txt\t20 B"], lines.Skip(1).Select(l => string.Join("\t", l.Split('\t').Take(2))));

        Key(Keys.Control | Keys.Delete);
        // Sorted before comparing, since only which rows remain is checked, not their order.
        Assert.Equal(["a.log", "dir"], Rows.OrderBy(r => r));
        Select(0);
        Key(Keys.Control | Keys.X);
        Assert.Single(Rows);
        // The first undo reverts the cut (1 → 2 rows), the second reverts the delete (2 → 4), and
        // Ctrl+Shift+Z redoes the delete (4 → 2).
        Key(Keys.Control | Keys.Z);
        Assert.Equal(2, Rows.Length);
        Key(Keys.Control | Keys.Z);
        Assert.Equal(4, Rows.Length);
        Key(Keys.Control | Keys.Shift | Keys.Z);
        Assert.Equal(2, Rows.Length);

        Key(Keys.Control | Keys.A);
        Assert.Equal(2, _list.SelectedIndices.Count);
        Key(Keys.Escape);
        Assert.Empty(_list.SelectedIndices);
    }

    [Fact]
    public void RefreshReadsTheEntriesAgainAndAsksBeforeDroppingMissingOnes()
    {
        // One entry goes missing and another changes size, so a refresh has both a row to drop and
        // a value to re-read.
        File.Delete(Path.Combine(_folder, "c.txt"));
        // This ASCII text is 26 characters, so the file becomes 26 bytes.
        File.WriteAllText(Path.Combine(_folder, "b.txt"), "grown to 26 characters now");
        string question = null;
        // Answering No keeps the missing row, but sizes are still read again.
        UI.OnNextDialog(dialog => { question = UI.Find<Label>(dialog).Text; UI.Press(dialog, "No"); });
        Key(Keys.F5);
        Assert.StartsWith("1 File(s)/Folder(s) not found", question);
        Assert.Contains("c.txt", Rows);
        Assert.Equal(26, ResultsData().Files.Single(f => f.LeafName == "b.txt").Size);

        // Ticking the box and answering Yes drops the row, stores the answer as RefreshDeleteState
        // 1, and the drop can be undone.
        UI.OnNextDialog(dialog => { UI.Find<CheckBox>(dialog).Checked = true; UI.Press(dialog, "Yes"); });
        Key(Keys.F5);
        Assert.DoesNotContain("c.txt", Rows);
        Assert.Equal(1, ResultsFiles.Main.Options.RefreshDeleteState);
        Key(Keys.Control | Keys.Z);
        Assert.Contains("c.txt", Rows);
    }

    private ResultsData ResultsData() => Data(_document).Results;

    [Fact]
    public void ExportWritesTheListInTheChosenFormat()
    {
        var csv = Path.Combine(_folder, "list.csv");
        var tab = Path.Combine(_folder, "list.txt");
        // The tool button exports CSV with the dialog's default type; Ctrl+E passes filter index 1
        // and writes tab-separated text.
        UI.OnNextDialog(dialog => UI.SaveAs(dialog, csv));
        Click("tsbSave");
        UI.OnNextDialog(dialog => UI.SaveAs(dialog, tab, 1));
        Key(Keys.Control | Keys.E);

        // In the CSV every field is quoted; in the text file fields are tab-separated; five lines
        // are the header plus four rows.
        Assert.StartsWith("\"Name\",\"Size\",\"Modified Date\"" + Environment.NewLine + "\"b.txt\",\"30 B\",", File.ReadAllText(csv));
        Assert.Equal(5, File.ReadAllLines(tab).Length);
        Assert.StartsWith("Name\tSize\tModified Date" + Environment.NewLine + "b.txt\t30 B\t", File.ReadAllText(tab));
    }

    [Fact]
    public void CsvFieldsReadBackWhateverTheirCommasAndQuotes()
    {
        // One name holds a comma and the other a double quote, the two characters CSV must escape.
        var names = new[] { "a,b.txt", "q\"uote.txt" };
        foreach (var name in names)
            File.WriteAllText(Path.Combine(_folder, name), "x");
        UI.Find<UCResults>(_document).AddFiles(names.Select(name => new ResultFile(Path.Combine(_folder, name))).ToList());
        // The short-name view leaves one column, so each CSV line must parse to exactly one field.
        Click("tsbShortName");
        var csv = Path.Combine(_folder, "names.csv");
        UI.OnNextDialog(dialog => UI.SaveAs(dialog, csv));

        Click("tsbSave");

        // TextFieldParser reads quoted fields back, so an exact match of each name proves the
        // escaping round-trips.
        using var reader = new Microsoft.VisualBasic.FileIO.TextFieldParser(csv) { HasFieldsEnclosedInQuotes = true };
        reader.SetDelimiters(",");
        var fields = new List<string>();
        while (!reader.EndOfData)
            fields.Add(reader.ReadFields().Single());
        Assert.Equal("Name", fields[0]);
        Assert.Contains(names[0], fields);
        Assert.Contains(names[1], fields);
    }

    /// <summary>
    /// After a delete and a save the title is clean; both undo and redo must mark it modified
    /// again.
    /// </summary>
    [Fact]
    public void UndoAndRedoMarkTheDocumentModified()
    {
        var path = Path.Combine(_folder, "results.ezff");
        Select(0);
        Key(Keys.Control | Keys.Delete);
        UI.Call(_document, "MyDoSaveDocument", path);
        Assert.DoesNotContain("*", _form.Text);

        Key(Keys.Control | Keys.Z);
        Assert.EndsWith(" *", _form.Text);
        UI.Call(_document, "MyDoSaveDocument", path);
        Key(Keys.Control | Keys.Shift | Keys.Z);
        Assert.EndsWith(" *", _form.Text);
    }

    [Fact]
    public void FileCopyCutDeleteAndOpen()
    {
        var file = Path.Combine(_folder, "a.log");
        // Row 1 is a.log.
        Select(1);
        Click("tsmFileCopy");
        // File Copy puts the path on the clipboard as a file drop along with a Preferred
        // DropEffect value; File Cut replaces that value with a different one.
        Assert.Equal([file], (string[])Clipboard.GetDataObject().GetData("FileDrop"));
        Assert.Equal([5, 0, 0, 0], ((MemoryStream)Clipboard.GetDataObject().GetData("Preferred DropEffect")).ToArray());
        Click("tsmFileCut");
        Assert.Equal([2, 0, 0, 0], ((MemoryStream)Clipboard.GetDataObject().GetData("Preferred DropEffect")).ToArray());

        string error = null;
        // Opening a.log here ends in an "Error" dialog.
        UI.OnNextDialog(dialog => { error = dialog.Text; UI.Press(dialog, "OK"); });
        Click("tsmFileOpen");
        Assert.Equal("Error", error);

        // After Yes the file is gone from disk and from the list, and Ctrl+Z puts the row back.
        UI.OnNextDialog(dialog => UI.Press(dialog, "Yes"));
        Click("tsmFileDelete");
        Assert.False(File.Exists(file));
        Assert.Equal(["b.txt", "c.txt", "dir"], Rows);
        Key(Keys.Control | Keys.Z);
        Assert.Contains("a.log", Rows);
    }

    [Fact]
    public void CtrlShiftFOpensTheContainingFolderAndCtrlShiftOOpensTheFile()
    {
        var called = Path.Combine(_folder, "called");
        var bin = Directory.CreateDirectory(Path.Combine(_folder, "bin")).FullName;
        var explorer = Path.Combine(bin, "explorer.exe");
        var script = Path.Combine(_folder, "run.sh");
        foreach (var file in new[] { explorer, script })
            File.WriteAllText(file, "#!/bin/sh\necho \"$0 $@\" >> " + called + "\n");
        Process.Start("chmod", $"+x {explorer} {script}").WaitForExit();
        UI.Find<UCResults>(_document).AddFiles([new ResultFile(script)]);
        // The key must be marked an input key, or the File menu's own Ctrl+Shift+O would take it
        // before the list.
        var preview = new PreviewKeyDownEventArgs(Keys.Control | Keys.Shift | Keys.O);
        UI.Call(_list, "OnPreviewKeyDown", preview);
        Assert.True(preview.IsInputKey, "the File menu's Ctrl+Shift+O would take the key");
        var path = Environment.GetEnvironmentVariable("PATH");
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            Select(Array.IndexOf(Rows, "run.sh"));
            // Ctrl+Shift+F starts explorer with "/select," and the file; Ctrl+Shift+O runs the
            // script itself with no arguments, which leaves a trailing space on its line.
            Key(Keys.Control | Keys.Shift | Keys.F);
            Key(Keys.Control | Keys.Shift | Keys.O);

            // Waits until both processes have written, up to 100 polls of 50 ms.
            for (var i = 0; i < 100 && (!File.Exists(called) || File.ReadAllLines(called).Length < 2); i++)
                Thread.Sleep(50);
            // Sorted because the two processes may finish in either order.
            Assert.Equal([explorer + " /select," + script, script + " "], File.ReadAllLines(called).OrderBy(line => line));
        }
        finally
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }
    }

    [Fact]
    public void ShowFilesAndADoubleClickHandTheSelectionToTheContentsPane()
    {
        // The pane's private _lastDrawnSelection shows which entries it last drew.
        var contents = UI.Find<UCResultsContents>(_document);
        Select(2);
        // Show Files with row 2 hands over c.txt; item activation, as on a double click, with row
        // 0 hands over b.txt.
        Click("tsbButton");
        Assert.Equal("c.txt", ((List<ResultFile>)UI.Field(contents, "_lastDrawnSelection")).Single().LeafName);

        Select(0);
        UI.Call(_list, "OnItemActivate", EventArgs.Empty);
        Assert.Equal("b.txt", ((List<ResultFile>)UI.Field(contents, "_lastDrawnSelection")).Single().LeafName);
    }

    /// <summary>
    /// Prints through the Print dialog and gives the text of what reached the PDF printer.
    /// </summary>
    private string Print()
    {
        // The count of PDFs already there lets a new one be told apart from older output.
        var pdfs = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
        var before = Directory.Exists(pdfs) ? Directory.GetFiles(pdfs).Length : 0;

        UI.OnNextDialog(dialog => UI.Press(dialog, "OK"));
        Click("tsmPrint");

        string pdf = null;
        // Polls up to 300 times at 100 ms, about 30 seconds, and takes the newest file by write
        // time.
        for (var i = 0; i < 300 && pdf == null; i++)
        {
            Thread.Sleep(100);
            if (Directory.Exists(pdfs) && Directory.GetFiles(pdfs).Length > before)
                pdf = Directory.GetFiles(pdfs).OrderBy(File.GetLastWriteTime).Last();
        }
        Assert.NotNull(pdf);
        // A short wait before reading, so the printer has finished writing the file.
        Thread.Sleep(500);
        // pdftotext writes the text to standard output when "-" is given as the output file; pages
        // are split by form feeds.
        return Process.Start(new ProcessStartInfo("pdftotext", $"\"{pdf}\" -") { RedirectStandardOutput = true, UseShellExecute = false }).StandardOutput.ReadToEnd();
    }

    [Fact]
    public void PrintPrintsTheTitlesAndEveryRowPageAfterPage()
    {
        // 120 extra rows on top of the four make the list run over more than one page.
        var many = Enumerable.Range(0, 120).Select(i => Path.Combine(_folder, $"row{i:000}.txt")).ToList();
        many.ForEach(path => File.WriteAllText(path, "x"));
        UI.Find<UCResults>(_document).AddFiles(many.Select(path => new ResultFile(path)).ToList());

        var text = Print();

        Assert.StartsWith("Name", text.TrimStart());
        Assert.Contains("row000.txt", text);
        Assert.Contains("row119.txt", text);
        // pdftotext ends each page with a form feed, so at least two mean at least two pages were
        // printed.
        Assert.True(text.Count(c => c == '\f') >= 2);
    }

    [Fact]
    public void PrintAfterAPreviewPrints()
    {
        // The preview is closed at once; printing afterwards must still produce a PDF with the
        // rows.
        UI.OnNextDialog(dialog => dialog.Close());
        Click("tsmPrintPreview");

        Assert.Contains("c.txt", Print());
    }

    [Fact]
    public void AWideColumnLeavesRoomForTheOthersAndTooLongTextIsCut()
    {
        // A 400-wide first column and a 200-character name test that later columns keep room and
        // that over-long cells are cut.
        _list.Columns[0].Width = 400;
        var name = new string('n', 200) + ".txt";
        File.WriteAllText(Path.Combine(_folder, name), "x");
        UI.Find<UCResults>(_document).AddFiles([new ResultFile(Path.Combine(_folder, name))]);

        // Mono draws a unit of the printed page as a point, so these margins keep the cells on
        // its A4 page.
        ((System.Drawing.Printing.PageSettings)UI.Field(_results, "_printPageSettings")).Margins = new System.Drawing.Printing.Margins(50, 250, 50, 350);

        var text = Print();

        // The date header, b.txt's size and the current year followed by a space from a date cell
        // must all still print, while the full long name must not.
        Assert.Contains("Date", text);
        Assert.Contains("30 B", text);
        Assert.Contains(DateTime.Now.Year + " ", text);
        Assert.DoesNotContain(name, text);
    }
}

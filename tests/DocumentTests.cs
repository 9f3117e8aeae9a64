/*
 * Tests drive the main window's document handling as a user would and check the results in tab
 * text, tooltips, window title and the saved XML. Documents are created, typed into and saved
 * through MyDoSaveDocument, which skips the file dialog, and are then reopened or closed. A dialog
 * is answered by a handler given to UI.OnNextDialog before the action that raises it. Where the
 * app starts another program, a shell script named explorer.exe is put first on PATH so that its
 * arguments land in a file the test polls for.
 */
using EZFileFinder.MainForms;
using EZFileFinder.PartControls;
using PelneRix.TabControl;
using ResultsFiles.Data;
using Xunit;
using XmlFile = PelneRix.GeneralLib.Main;

namespace EZFileFinder.Tests;

/// <summary>
/// The document jobs of the main window: new, edit, save, open, recent, close, containing folder,
/// many tabs, help.
/// </summary>
public class DocumentTests : UITest
{
    /// <summary>
    /// Only assigns Text, with no focus change or validation; the tests below show that this alone
    /// marks the document modified and sets SearchData.FolderPath.
    /// </summary>
    private static void TypeFolder(DocumentForm document, string folder)
    {
        UI.Find<TextBox>(UI.Find<UCSearchFolders>(document), "txtItem").Text = folder;
    }

    /// <summary>
    /// Text typed into Find Text, not yet left.
    /// </summary>
    private static void TypeFindText(DocumentForm document, string text)
    {
        // Assigns Text without leaving the box; the Close and Save All tests rely on such an
        // unvalidated value still being written to the file.
        UI.Find<TextBox>(UI.Find<UCSearchContents>(document), "txtItem").Text = text;
    }

    /// <summary>
    /// What Save As does once its dialog has given the file name.
    /// </summary>
    private string SaveAs(DocumentForm document, string name)
    {
        // The file goes into the test's _folder, and the full path is returned so callers can read
        // the XML back.
        var path = Path.Combine(_folder, name);
        UI.Call(document, "MyDoSaveDocument", path);
        return path;
    }

    /// <summary>
    /// The tab counter may not start at 1, so the second tab is checked relative to the first: if
    /// the first is "untitled_3", the second must be "untitled_4", and the title must follow
    /// whichever tab is active.
    /// </summary>
    [Fact]
    public void NewTwiceOpensNumberedTabsAndTheTitleFollowsTheActiveTab()
    {
        NewDocument();
        var second = NewDocument();

        Assert.Same(second, Tabs.TabPageFromIndex(1).Content);
        var first = int.Parse(Tabs.TabPageFromIndex(0).Text.Replace("untitled_", ""));
        Assert.Equal("untitled_" + (first + 1), Tabs.TabPageFromIndex(1).Text);
        Assert.EndsWith(" - untitled_" + (first + 1), _form.Text);
        Tabs.SetActiveTab(0);
        Assert.EndsWith(" - untitled_" + first, _form.Text);
    }

    /// <summary>
    /// A fresh document's title has no "*"; setting the folder alone must add " *" to both the tab
    /// and the window title.
    /// </summary>
    [Fact]
    public void EditingASearchMarksTheTabAndTitle()
    {
        var document = NewDocument();
        Assert.DoesNotContain("*", _form.Text);

        TypeFolder(document, _folder);

        Assert.EndsWith(" *", Tabs.TabPageFromIndex(0).Text);
        Assert.EndsWith(" *", _form.Text);
    }

    /// <summary>
    /// Save As shows the file name on the tab and the full path in its tooltip; after a later edit,
    /// Save All rewrites the same path and the tab loses its " *".
    /// </summary>
    [Fact]
    public void SaveAsWritesTheFileAndSaveAllSavesItAgain()
    {
        var document = NewDocument();
        TypeFolder(document, _folder);

        var path = SaveAs(document, "one.ezff");

        var tab = Tabs.TabPageFromIndex(0);
        Assert.Equal("one.ezff", tab.Text);
        Assert.Equal(path, tab.Tooltip);
        Assert.Equal(_folder, XmlFile.ObjectFromXMLFile<EZFileFinder.Data.Data>(path).SearchData.FolderPath);
        TypeFolder(document, "/elsewhere");
        UI.ClickMenu(_form, "File", "Save All");
        Assert.Equal("one.ezff", tab.Text);
        Assert.Equal("/elsewhere", XmlFile.ObjectFromXMLFile<EZFileFinder.Data.Data>(path).SearchData.FolderPath);
    }

    /// <summary>
    /// The saved document holds a folder, one result and the second page of tclOne, and all three
    /// must come back in a new document, not the one already open.
    /// </summary>
    [Fact]
    public void OpenRestoresASavedSearchAndRefusesOtherFiles()
    {
        var document = NewDocument();
        TypeFolder(document, _folder);
        UI.Find<UCResults>(document).AddFiles([new ResultFile(_folder)]);
        UI.Find<TabControl>(document, "tclOne").SelectedIndex = 1;
        var path = SaveAs(document, "two.ezff");

        _form.OpenDocument(path);

        var opened = Active;
        Assert.NotSame(document, opened);
        Assert.Equal(_folder, UI.Find<TextBox>(UI.Find<UCSearchFolders>(opened), "txtItem").Text);
        Assert.Equal(1, UI.Find<TabControl>(opened, "tclOne").SelectedIndex);
        Assert.Equal(_folder, Data(opened).Results.Files.Single().FullName);
        // A MainForm that was never shown must still open the file into exactly one tab.
        using (var notShown = new MainForm())
        {
            notShown.OpenDocument(path);
            Assert.Equal(1, UI.Find<TabContainer>(notShown).TabPageCount);
        }

        // A file that is not a saved search gives an "Error" dialog and adds no tab, so the count
        // stays at 2: the first document and the reopened one.
        var text = Path.Combine(_folder, "notes.txt");
        File.WriteAllText(text, "not a search");
        string error = null;
        UI.OnNextDialog(dialog => { error = dialog.Text; UI.Press(dialog, "OK"); });
        _form.OpenDocument(text);
        Assert.Equal("Error", error);
        Assert.Equal(2, Tabs.TabPageCount);
    }

    /// <summary>
    /// Pressing Open without choosing an entry opens the last-saved file as a third tab.
    /// </summary>
    [Fact]
    public void RecentOpensTheNewestDocument()
    {
        SaveAs(NewDocument(), "older.ezff");
        SaveAs(NewDocument(), "newer.ezff");

        UI.OnNextDialog(dialog => UI.Press(dialog, "Open"));
        UI.ClickMenu(_form, "File", "Recent...");

        Assert.Equal(3, Tabs.TabPageCount);
        Assert.Equal("newer.ezff", Tabs.TabPageFromIndex(2).Text);
    }

    /// <summary>
    /// After a save, typing in Find Text makes Close ask; answering Yes writes the typed text into
    /// the same file before the tab goes.
    /// </summary>
    [Fact]
    public void CloseAsksAboutWhatIsTypedAndYesSavesIt()
    {
        var document = NewDocument();
        var path = SaveAs(document, "three.ezff");
        TypeFindText(document, "typed");

        UI.OnNextDialog(dialog => UI.Press(dialog, "Yes"));
        UI.ClickMenu(_form, "File", "Close");

        Assert.Equal(0, Tabs.TabPageCount);
        Assert.Equal("typed", XmlFile.ObjectFromXMLFile<EZFileFinder.Data.Data>(path).SearchData.ContentPattern);
    }

    [Fact]
    public void OpenContainingFolderStartsExplorerWithTheFile()
    {
        var bin = UI.NewFolder();
        var called = Path.Combine(bin, "called");
        // The script writes all its arguments into "called", so the test can read exactly what the
        // app passed to explorer.
        File.WriteAllText(Path.Combine(bin, "explorer.exe"), "#!/bin/sh\necho \"$@\" > " + called + "\n");
        System.Diagnostics.Process.Start("chmod", "+x " + Path.Combine(bin, "explorer.exe")).WaitForExit();
        var path = Environment.GetEnvironmentVariable("PATH");
        // The stub's folder is put first, with ":" as the separator, so it is found before any
        // other explorer.exe.
        Environment.SetEnvironmentVariable("PATH", bin + ":" + path);
        try
        {
            var file = SaveAs(NewDocument(), "four.ezff");

            UI.ClickMenu(_form, "File", "Open containing folder");

            // The started process runs apart from the test, so the file is polled up to 100 times
            // at 50 ms, about 5 seconds in all.
            for (var i = 0; i < 100 && !File.Exists(called); i++)
                Thread.Sleep(50);
            Assert.Equal("/select," + file, File.ReadAllText(called).Trim());
        }
        finally
        {
            // PATH belongs to the whole process, so it is restored, and the stub folder deleted,
            // even when an assertion fails.
            Environment.SetEnvironmentVariable("PATH", path);
            Directory.Delete(bin, true);
        }
    }

    [Fact]
    public void ManyTabsScrollAndTheCloseBoxClosesATab()
    {
        NewDocument();
        // The panel is found by its runtime type name and its layout engine is read from the
        // private _layout field.
        var panel = UI.All(Tabs).First(c => c.GetType().Name == "TabPanel");
        var layout = (TabLayoutEngine)UI.Field(panel, "_layout");
        var grown = Tabs.TabPageFromIndex(0);
        // Grows the text one character at a time, so the check below sees the first width at which
        // scrolling starts.
        while (!layout.CanScrollStart)
            grown.Text += "q";
        // The scroll buttons show before a tab reaches them.
        Assert.True(grown.Bounds.Right < layout.ScrollStartRect.Left);
        Tabs.TryClose(0);

        // Twelve new tabs push the first one off the left edge, which Right < 0 confirms.
        for (var i = 0; i < 12; i++)
            NewDocument();
        var first = Tabs.TabPageFromIndex(0);
        Assert.True(first.Bounds.Right < 0);

        UI.Click(panel, Center(layout.ScrollStartRect));
        Assert.True(first.Bounds.Left >= 0);

        // A click on the close box of the scrolled-back tab must remove exactly that page, leaving
        // 11, and TabPageToIndex then gives -1 for it.
        UI.Click(panel, Center(first.CloseBounds));
        Assert.Equal(11, Tabs.TabPageCount);
        Assert.Equal(-1, Tabs.TabPageToIndex(first));
    }

    /// <summary>
    /// With the second of three tabs active, closing the tab to its left shifts it to index 0; it
    /// must stay the active document and the title must follow it.
    /// </summary>
    [Fact]
    public void ClosingATabLeftOfTheActiveOneKeepsTheActiveDocument()
    {
        NewDocument();
        var second = NewDocument();
        NewDocument();
        Tabs.SetActiveTab(1);

        Tabs.TryClose(0);

        Assert.Same(second, Active);
        Assert.EndsWith(Tabs.TabPageFromIndex(0).Text, _form.Text);
    }

    /// <summary>
    /// The press lands on the first tab's close box and the release on the third's; since they
    /// differ, nothing closes and three tabs remain.
    /// </summary>
    [Fact]
    public void OnlyTheCloseBoxPressedClosesAndTheReleaseSelectsNoTab()
    {
        NewDocument();
        SaveAs(NewDocument(), "a-search-with-a-much-longer-name.ezff");
        var third = NewDocument();
        var panel = UI.All(Tabs).First(c => c.GetType().Name == "TabPanel");
        var firstClose = Center(Tabs.TabPageFromIndex(0).CloseBounds);

        UI.Call(panel, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, firstClose.X, firstClose.Y, 0));
        var thirdClose = Center(Tabs.TabPageFromIndex(2).CloseBounds);
        UI.Call(panel, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, thirdClose.X, thirdClose.Y, 0));
        Assert.Equal(3, Tabs.TabPageCount);

        // A full click on the first close box closes it, and the active document stays the third,
        // so the release of that click selects no other tab.
        UI.Click(panel, firstClose);
        Assert.Equal(2, Tabs.TabPageCount);
        Assert.Same(third, Active);
    }

    /// <summary>
    /// One document is saved and then typed into, while the other is untitled and unchanged; Save
    /// All must show no dialog for the unchanged one and must still write the typed text.
    /// </summary>
    [Fact]
    public void SaveAllSavesWhatIsTypedAndOnlyTheDocumentsWithChanges()
    {
        var changed = NewDocument();
        var path = SaveAs(changed, "changed.ezff");
        NewDocument();
        TypeFindText(changed, "typed");

        Assert.Empty(UI.DialogsShownBy(() => UI.ClickMenu(_form, "File", "Save All")));
        Assert.Equal("typed", XmlFile.ObjectFromXMLFile<EZFileFinder.Data.Data>(path).SearchData.ContentPattern);
    }

    /// <summary>
    /// Uses integer halves: X 10 and Width 15 give 17.
    /// </summary>
    private static Point Center(Rectangle rectangle) => new(rectangle.X + rectangle.Width / 2, rectangle.Y + rectangle.Height / 2);

    [Fact]
    public void HelpShowsWithAHelpFileAndAboutShowsTheOptionsPath()
    {
        // The first Help drop-down entry is unavailable for a window built when no help file
        // exists.
        Assert.False(_form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Help").DropDownItems[0].Available);
        var helpFile = PelneRix.GeneralLib.Main.HelpFilename;
        File.WriteAllText(helpFile, "");
        try
        {
            // A window built after the help file is written shows the entry; the finally deletes
            // the file so later windows see none again.
            using var form = new MainForm();
            form.Show();
            Assert.True(form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Help").DropDownItems[0].Available);
        }
        finally
        {
            File.Delete(helpFile);
        }

        string optionsPath = null;
        // The About dialog's textOptionsPath box is read before Close is pressed, then compared
        // with the options path for an empty key.
        UI.OnNextDialog(dialog => { optionsPath = UI.Find<TextBox>(dialog, "textOptionsPath").Text; UI.Press(dialog, "Close"); });
        UI.ClickMenu(_form, "Help", "About...");
        Assert.Equal(PelneRix.OptionsHandler.Main.GetOptionsPath(""), optionsPath);
    }
}

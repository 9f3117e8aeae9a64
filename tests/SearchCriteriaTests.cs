/*
 * Each test opens one new document and edits its Search Options sections through their named child
 * controls and protected handlers, then checks the SearchData of that document. Recent and
 * favourite lists and the maximum file size live in the shared MyOptions.MyOptions, so tests that
 * change them put the old values back at the end. SaveAndReopen round-trips the search through a
 * file and swaps _document for the reopened one, after which Search reads the new document.
 */
using System.Collections.Specialized;
using EZFileFinder.MainForms;
using EZFileFinder.PartControls;
using PelneRix.TabControl;
using Xunit;
using MyOptions = EZFileFinder.Options.Options;

namespace EZFileFinder.Tests;

/// <summary>
/// The Search Options page: folders, file types, contents, additional criteria, recent and
/// favourite entries, and Tools > Options.
/// </summary>
public class SearchCriteriaTests : UITest
{
    private DocumentForm _document;

    public SearchCriteriaTests()
    {
        _document = NewDocument();
    }

    private EZFileFinder.Data.SearchData Search => Data(_document).SearchData;

    /// <summary>
    /// Returns Active, the document just opened; callers assign it to _document so later checks see
    /// the reopened state.
    /// </summary>
    private DocumentForm SaveAndReopen()
    {
        var path = Path.Combine(_folder, "search.ezff");
        UI.Call(_document, "MyDoSaveDocument", path);
        _form.OpenDocument(path);
        return Active;
    }

    /// <summary>
    /// Clicks the section's minMaxButton, after which the section takes a list of entries, as
    /// FolderComplex shows for folders.
    /// </summary>
    private static void ListMode(Control section)
    {
        UI.Find<Button>(section, "minMaxButton").PerformClick();
    }

    private static void Key(Control control, Keys keys)
    {
        UI.Call(control, "OnKeyDown", new KeyEventArgs(keys));
    }

    [Fact]
    public void FolderListAddsEditsDeletesCopiesAndPastes()
    {
        var folders = UI.Find<UCSearchFolders>(_document);
        ListMode(folders);
        var box = UI.Find<TextBox>(folders, "txtItem");
        box.Text = "/a";
        // Enter and the addList button both add the box's text to the list.
        Key(box, Keys.Enter);
        box.Text = "/b";
        UI.Find<Button>(folders, "addList").PerformClick();
        Assert.True(Search.FolderComplex);
        Assert.Equal(["/a", "/b"], Search.FolderPaths);

        var list = UI.Find<ListView>(folders, "lvwListMain");
        Key(list, Keys.Control | Keys.A);
        Key(list, Keys.Control | Keys.C);
        Assert.Equal("/a\r\n/b", Clipboard.GetText());
        list.SelectedIndices.Clear();
        list.Items[0].Selected = true;
        Key(list, Keys.Delete);
        Assert.Equal(["/b"], Search.FolderPaths);
        // The clipboard text "/a\r\n/b" adds only /a, since /b is already there, giving /b, /a;
        // renaming row 0 to /c then gives /c, /a.
        Key(list, Keys.Control | Keys.V);
        UI.Call(list, "OnAfterLabelEdit", new LabelEditEventArgs(0, "/c"));
        Assert.Equal(["/c", "/a"], Search.FolderPaths);
    }

    [Fact]
    public void AFolderPastedAgainIsNotListedTwice()
    {
        var folders = UI.Find<UCSearchFolders>(_document);
        ListMode(folders);
        var box = UI.Find<TextBox>(folders, "txtItem");
        box.Text = "/a";
        Key(box, Keys.Enter);

        // A file-drop paste of /a and /b adds only /b, because /a is already listed.
        Clipboard.SetFileDropList(new StringCollection { "/a", "/b" });
        Key(UI.Find<ListView>(folders, "lvwListMain"), Keys.Control | Keys.V);

        Assert.Equal(["/a", "/b"], Search.FolderPaths);
    }

    [Fact]
    public void FileTypesTakeOneMaskOrAListOfMasks()
    {
        var types = UI.Find<UCSearchTypes>(_document);
        var box = UI.Find<TextBox>(types, "txtItem");
        box.Text = "*.txt";
        // Outside list mode the box's text is the only mask.
        Assert.Equal(["*.txt"], Search.BuildFileMask());

        ListMode(types);
        // Enter adds the box's current "*.txt" to the list before "*.log" is typed.
        Key(box, Keys.Enter);
        box.Text = "*.log";
        Key(box, Keys.Enter);
        Assert.Equal(["*.txt", "*.log"], Search.BuildFileMask());
    }

    [Fact]
    public void ContentsTakeTextCaseRegexAndAListMatchType()
    {
        var contents = UI.Find<UCSearchContents>(_document);
        var box = UI.Find<TextBox>(contents, "txtItem");
        box.Text = "a.b";
        // OnValidated commits the text; without regex the pattern is literal, so "." matches only
        // a dot and "a-b" fails.
        UI.Call(box, "OnValidated", EventArgs.Empty);
        UI.Call(UI.Find<CheckBox>(contents, "chkCaseSensitive"), "OnClick", EventArgs.Empty);
        Assert.Equal("a.b", Search.ContentPattern);
        Assert.True(Search.CaseSensitive);
        Assert.Matches(Search.BuildRegExp().Single(), "xa.bx");
        Assert.DoesNotMatch(Search.BuildRegExp().Single(), "a-b");

        // With regex on, "." matches any character and "a-b" matches; optNone sets the match type
        // to None.
        UI.Call(UI.Find<CheckBox>(contents, "chkRegExp"), "OnClick", EventArgs.Empty);
        ListMode(contents);
        Key(box, Keys.Enter);
        UI.Call(UI.Find<RadioButton>(contents, "optNone"), "OnClick", EventArgs.Empty);
        Assert.True(Search.UseRegex);
        Assert.Equal(["a.b"], Search.ContentPatterns);
        Assert.Equal(EZFileFinder.Data.SearchData.ContentMatchType.None, Search.BuildContentsType());
        Assert.Matches(Search.BuildRegExp().Single(), "a-b");
    }

    [Fact]
    public void ClearingFindTextDropsTheCriterion()
    {
        var box = UI.Find<TextBox>(UI.Find<UCSearchContents>(_document), "txtItem");
        box.Text = "old";
        UI.Call(box, "OnValidated", EventArgs.Empty);
        // Validating an empty box leaves "" and builds no regex, so the find-text criterion is
        // gone.
        box.Text = "";
        UI.Call(box, "OnValidated", EventArgs.Empty);

        Assert.Equal("", Search.ContentPattern);
        Assert.Empty(Search.BuildRegExp());
    }

    [Fact]
    public void ClosingTheWindowLeavesAnUntouchedSearchUnmodified()
    {
        // An untouched search must close without a save prompt.
        Assert.Empty(UI.DialogsShownBy(_form.Close));
        Assert.False(_form.Visible);
    }

    [Fact]
    public void AdditionalCriteriaAndTheControlsTheySwitchOn()
    {
        var additional = UI.Find<UCSearchAdditional>(_document);
        ListMode(additional);
        var secondSize = UI.Find<TextBox>(additional, "txtAdvSizeTwo");
        Assert.False(UI.Find<ComboBox>(additional, "comboAdvSizeType").Enabled);

        UI.Find<CheckBox>(additional, "chkAdvSize").Checked = true;
        // Index 3 is Between and enables the second size; unit index 1 multiplies by 1024, so 2
        // and 3 become 2048 and 3072.
        UI.Find<ComboBox>(additional, "comboAdvSizeType").SelectedIndex = 3;
        Assert.True(secondSize.Enabled);
        UI.Find<TextBox>(additional, "txtAdvSizeOne").Text = "2";
        UI.Find<ComboBox>(additional, "comboAdvSizeTypeOne").SelectedIndex = 1;
        secondSize.Text = "3";
        UI.Find<ComboBox>(additional, "comboAdvSizeTypeTwo").SelectedIndex = 1;
        UI.Find<CheckBox>(additional, "chkAdvDate").Checked = true;
        // Date type index 1 is Created and enables the To picker; System stays off because only
        // Hidden is ticked.
        UI.Find<ComboBox>(additional, "comboAdvDateType").SelectedIndex = 1;
        UI.Find<DateTimePicker>(additional, "dtpAdvDateFrom").Value = new DateTime(2024, 1, 2);
        UI.Find<CheckBox>(additional, "chkAdvHidden").Checked = true;
        UI.Call(secondSize, "OnValidated", EventArgs.Empty);

        Assert.True(UI.Find<DateTimePicker>(additional, "dtpAdvDateTo").Enabled);
        Assert.Equal(EZFileFinder.Data.SearchData.SizeComparison.Between, Search.SizeType);
        Assert.Equal(2048, Search.SizeOneReal);
        Assert.Equal(3072, Search.SizeTwoReal);
        Assert.Equal(EZFileFinder.Data.SearchData.DateField.Created, Search.DateType);
        Assert.Equal(new DateTime(2024, 1, 2), Search.DateOne.Date);
        Assert.True(Search.HiddenFiles);
        Assert.False(Search.SystemFiles);
    }

    [Fact]
    public void TypedValuesAreRecentAndPicksFillTheBox()
    {
        var folders = UI.Find<UCSearchFolders>(_document);
        var box = UI.Find<TextBox>(folders, "txtItem");
        var value = Path.Combine(_folder, "picked");
        box.Text = value;
        // Setting the folder text outside a focused box puts it first in RecentFolders at once.
        Assert.Equal(value, MyOptions.MyOptions.RecentFolders[0]);

        // A folder typed key by key becomes recent once the box is left, without its prefixes.
        box.Focus();
        // While the box keeps focus, each prefix typed is not recorded; only ValidateChildren, as
        // when leaving, records the full folder.
        for (var length = 1; length <= _folder.Length; length++)
            box.Text = _folder.Substring(0, length);
        Assert.True(box.Focused);
        _document.ValidateChildren();
        Assert.Equal(_folder, MyOptions.MyOptions.RecentFolders[0]);
        Assert.DoesNotContain(_folder.Substring(0, _folder.Length - 1), MyOptions.MyOptions.RecentFolders);
        box.Text = value;
        UI.Find<Button>(folders, "addFavourite").PerformClick();
        Assert.Contains(value, MyOptions.MyOptions.FavsFolders);

        box.Text = "";
        UI.OnNextDialog(dialog =>
        {
            var list = UI.Find<ListView>(dialog);
            list.Items.Cast<ListViewItem>().Single(i => i.Text == value).Selected = true;
            UI.Press(dialog, "OK");
        });
        // The favourite dialog's pick fills the box, and the entry is removed afterwards because
        // the list is shared.
        UI.Find<Button>(folders, "favourite").PerformClick();
        Assert.Equal(value, box.Text);
        MyOptions.MyOptions.FavsFolders.Remove(value);
    }

    [Fact]
    public void PastingIntoARecentListKeepsItNewestFirstAndAtMostTen()
    {
        var recent = MyOptions.MyOptions.RecentContents;
        var before = recent.ToList();
        // Twelve lines pasted into the recent dialog's list; Cancel doesn't undo the paste because
        // the list edited is the shared one.
        Clipboard.SetText(string.Join("\r\n", Enumerable.Range(1, 12).Select(i => "pasted" + i)));
        UI.OnNextDialog(dialog =>
        {
            Key(UI.Find<ListView>(dialog), Keys.Control | Keys.V);
            UI.Press(dialog, "Cancel");
        });

        UI.Find<Button>(UI.Find<UCSearchContents>(_document), "recent").PerformClick();

        // Newest first and capped at ten: pasted12 down to pasted3, with pasted1, pasted2 and the
        // earlier entries gone.
        Assert.Equal(Enumerable.Range(3, 10).Reverse().Select(i => "pasted" + i), recent);
        recent.Clear();
        recent.AddRange(before);
    }

    [Fact]
    public void EveryChangeMarksTheDocumentAndReopeningRestoresIt()
    {
        var folders = UI.Find<UCSearchFolders>(_document);
        // A single click on the subfolder box already marks the document.
        UI.Call(UI.Find<CheckBox>(folders, "chkSubFolders"), "OnClick", EventArgs.Empty);
        Assert.EndsWith(" *", _form.Text);
        ListMode(UI.Find<UCSearchTypes>(_document));
        UI.Find<TextBox>(UI.Find<UCSearchTypes>(_document), "txtItem").Text = "*.md";
        Key(UI.Find<TextBox>(UI.Find<UCSearchTypes>(_document), "txtItem"), Keys.Enter);
        UI.Find<CheckBox>(UI.Find<UCSearchAdditional>(_document), "chkAdvSystem").Checked = true;

        _document = SaveAndReopen();

        Assert.True(UI.Find<CheckBox>(UI.Find<UCSearchFolders>(_document), "chkSubFolders").Checked);
        Assert.Equal(["*.md"], UI.Find<ListView>(UI.Find<UCSearchTypes>(_document), "lvwListMain").Items.Cast<ListViewItem>().Select(i => i.Text));
        // The types section reopens in list mode, and the title is clean after reopening.
        Assert.True(UI.Find<Panel>(UI.Find<UCSearchTypes>(_document), "pnlComplex").Visible);
        Assert.True(UI.Find<CheckBox>(UI.Find<UCSearchAdditional>(_document), "chkAdvSystem").Checked);
        Assert.DoesNotContain("*", _form.Text);
    }

    [Fact]
    public void ADraggedListKeepsItsHeightWhenReopened()
    {
        var contents = UI.Find<UCSearchContents>(_document);
        ListMode(contents);
        var panel = UI.Find<Panel>(contents, "pnlComplex");
        // The drag handler takes a screen Y, so the point 150 below the panel's top is converted
        // first.
        var bottom = contents.PointToScreen(new Point(0, panel.Top + 150)).Y;
        UI.Call(contents, "UctrlDragBar1_DoResize", contents, bottom);
        Assert.Equal(150, panel.Height);

        _document = SaveAndReopen();

        // The height set by dragging survives a save and reopen.
        Assert.Equal(150, UI.Find<Panel>(UI.Find<UCSearchContents>(_document), "pnlComplex").Height);
    }

    [Fact]
    public void OptionsRefuseAnInvalidSizeAndKeepAValidOne()
    {
        var options = MyOptions.MyOptions;
        var (value, type) = (options.MaxFileSizeValue, options.MaxFileSizeType);
        string error = null;
        UI.OnNextDialog(dialog =>
        {
            // The refused value gives an "Error" message; the next handler is registered only
            // after that first Update returns, so it answers the dialog that follows.
            UI.Find<TextBox>(dialog, "TextMaxFileSize").Text = "201";
            UI.OnNextDialog(message => { error = message.Text; UI.Press(message, "OK"); });
            UI.Press(dialog, "Update");
            UI.OnNextDialog(again =>
            {
                UI.Find<TextBox>(again, "TextMaxFileSize").Text = "7";
                UI.Find<ComboBox>(again, "ComboSizeType").SelectedIndex = 1;
                UI.Press(again, "Update");
            });
        });

        UI.ClickMenu(_form, "Tools", "Options...");

        Assert.Equal("Error", error);
        // 7 with unit index 1 gives 7 * 1024 bytes.
        Assert.Equal(7 * 1024, options.GetMaxFileSize());
        // Options of another type under the same key are a file of their own.
        Assert.NotNull(PelneRix.OptionsHandler.Main.LoadOptions<PelneRix.RecentHandler.Data.RecentOptions>("options"));
        // Saving the options must not replace the shared instance; the old value and unit are then
        // put back.
        Assert.Same(options, MyOptions.MyOptions);
        options.MaxFileSizeValue = value;
        options.MaxFileSizeType = type;
    }
}

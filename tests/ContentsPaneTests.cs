using EZFileFinder.MainForms;
using EZFileFinder.PartControls;
using PelneRix.TabControl;
using ResultsFiles;
using ResultsFiles.Data;
using Xunit;

namespace EZFileFinder.Tests;

/// <summary>
/// The contents pane: the page it builds of the files the results list hands it, and its toolbar.
/// </summary>
public class ContentsPaneTests : UITest
{
    private readonly DocumentForm _document;
    private readonly UCResultsContents _contents;
    /// <summary>
    /// Cloned so the toolbar presses below can be undone in Dispose.
    /// </summary>
    private readonly EZFileFinder.Data.LastDisplay _saved = EZFileFinder.Options.Options.MyOptions.LastDisplay1.Clone();

    public ContentsPaneTests()
    {
        var lines = Enumerable.Range(1, 9).Select(i => "line " + i).ToArray();
        // The fifth line holds the only match in long.txt, surrounded by characters that need HTML
        // escaping.
        lines[4] = "a <Needle> & more";
        File.WriteAllLines(Path.Combine(_folder, "long.txt"), lines);
        File.WriteAllText(Path.Combine(_folder, "short.txt"), "needle first\nsecond\n");
        _document = NewDocument();
        UI.Find<TabControl>(_document, "tclOne").SelectedIndex = 1;
        Data(_document).SearchData.ContentPattern = "needle";
        UI.Find<UCResults>(_document).AddFiles(new[] { "long.txt", "short.txt" }.Select(name => new ResultFile(Path.Combine(_folder, name))).ToList());
        _contents = UI.Find<UCResultsContents>(_document);
    }

    public override void Dispose()
    {
        base.Dispose();
        EZFileFinder.Options.Options.MyOptions.LastDisplay1 = _saved;
    }

    /// <summary>
    /// Selects rows of the results list and presses its "Show files" button.
    /// </summary>
    private void ShowFiles(params int[] rows)
    {
        var results = UI.Find<UctrlResultsFiles>(_document);
        var list = UI.Find<ListView>(results, "lvwMain");
        list.SelectedIndices.Clear();
        foreach (var row in rows)
            list.SelectedIndices.Add(row);
        ((ToolStripItem)UI.Field(results, "tsbButton")).PerformClick();
    }

    /// <summary>
    /// Built afresh on each read. It is null once the shown files are cleared.
    /// </summary>
    private string Page => (string)UI.Call(_contents, "BuildHtml");

    private void Press(string button) => ((ToolStripItem)UI.Field(_contents, button)).PerformClick();

    private void Lines(string choice)
    {
        var box = (ToolStripComboBox)UI.Field(_contents, "tsbLines");
        box.SelectedIndex = box.Items.IndexOf(choice);
    }

    [Fact]
    public void ThePageOpensWithItsScriptAndTotalsAndClosesTheTable()
    {
        ShowFiles(0, 1);

        var page = Page;
        Assert.StartsWith("<!DOCTYPE html>", page);
        Assert.Contains("var maxFiles = 1;", page);
        Assert.Contains("var maxFinds = 1;", page);
        foreach (var part in new[] { "function ExpandShrink(n)", "function Item_Select(n)", ".found {", ".linetext {", "onclick=\"NextFind()\"", "onclick=\"ExpandAll(false)\"", "<table class=\"results\">" })
            Assert.Contains(part, page);
        Assert.EndsWith("</table>\n</body>\n</html>\n", page.Replace("\r\n", "\n"));
    }

    [Fact]
    public void ShownFilesHaveTheirNamesAndTheLinesTheLinesBoxAsksFor()
    {
        ShowFiles(0);
        Assert.Contains("<td>long.txt</td>", Page);
        // The match keeps the file's case although the pattern is lower case, and the text around
        // it is escaped.
        Assert.Contains("<td class=\"linenumber\">5</td><td class=\"linetext\">a &lt;<span class=\"found\" id=\"span0\" onclick=\"Item_Select(0)\">Needle</span>&gt; &amp; more</td>", Page);
        Assert.DoesNotContain(">line 4<", Page);

        Lines("Plus One");
        Assert.Contains(">line 4<", Page);
        Assert.Contains(">line 6<", Page);
        Assert.DoesNotContain(">line 3<", Page);
        Lines("All");
        Assert.Contains(">line 1<", Page);
        Assert.Contains(">line 9<", Page);
        Lines("None");
        Assert.DoesNotContain("class=\"linetext\"", Page);

        Press("tsbLongName");
        Assert.Contains("<td>" + Path.Combine(_folder, "long.txt") + "</td>", Page);
        Press("tsbDetails");
        Assert.Contains("<td>long.txt</td><td>", Page);
    }

    [Fact]
    public void ATabStaysATabAndOtherControlCharactersAreMarked()
    {
        var file = Path.Combine(_folder, "tabs.txt");
        File.WriteAllText(file, "\tneedle\tend\u0001");
        UI.Find<UCResults>(_document).AddFiles([new ResultFile(file)]);

        ShowFiles(2);

        Assert.Contains("<td class=\"linetext\">\t<span class=\"found\" id=\"span0\" onclick=\"Item_Select(0)\">needle</span>\tend\uFFFD</td>", Page);
    }

    [Fact]
    public void TheToolbarSwitchesOrientationHeadersAndClears()
    {
        ShowFiles(1);
        var split = UI.Find<SplitContainer>(_document);
        var horizontal = split.Orientation == Orientation.Horizontal;

        Press("tsbToggleOrientation");
        Assert.NotEqual(horizontal, split.Orientation == Orientation.Horizontal);
        Assert.Equal(!horizontal, EZFileFinder.Options.Options.MyOptions.LastDisplay1.ResultsSplitterHorizontal);
        // The splitter is left more than 30 pixels short of the far edge.
        Assert.True(split.SplitterDistance < (split.Orientation == Orientation.Horizontal ? split.Height : split.Width) - 30);

        Assert.Contains("NextFind()", Page);
        Press("tsbHeaders");
        // Without headers the find navigation is gone but the file content remains.
        Assert.DoesNotContain("NextFind()\"", Page);
        Assert.Contains("short.txt", Page);

        Press("tsbDelete");
        Assert.Null(Page);
    }

    [Fact]
    public void SaveWritesThePageOpenInBrowserReportsTheShellAndABigPageOffersAFile()
    {
        ShowFiles(1);
        var saved = Path.Combine(_folder, "page.html");
        UI.OnNextDialog(dialog => UI.SaveAs(dialog, saved));
        Press("tsbSave");
        Assert.Equal(Page, File.ReadAllText(saved));

        string error = null;
        UI.OnNextDialog(dialog => { error = dialog.Text; UI.Press(dialog, "OK"); });
        // Opening in a browser is expected to end in a dialog titled Error under the test runner.
        Press("tsbOpenInBrowser");
        Assert.Equal("Error", error);

        // 40000 lines of 80 characters, about 3.2 MB of text. The markup pushes the page past 5
        // MiB.
        File.WriteAllLines(Path.Combine(_folder, "short.txt"), Enumerable.Repeat(new string('x', 80), 40000));
        Lines("All");
        var big = Path.Combine(_folder, "big.html");
        UI.OnNextDialog(question =>
        {
            UI.OnNextDialog(dialog => UI.SaveAs(dialog, big));
            UI.Press(question, "Yes");
        });
        // Showing the file again builds the big page. The queued handlers answer Yes to the
        // question and then the save dialog.
        ShowFiles(1);
        Assert.True(new FileInfo(big).Length > 5 * 1024 * 1024);
    }
}

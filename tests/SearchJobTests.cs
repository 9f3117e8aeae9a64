/*
 * Runs searches through the shown main window and checks the found files, the job messages and the
 * status strip. Each test writes files into its own folder with File and opens a document with
 * SearchDocument. Run calls Play on the document's job handler and then pumps the message loop
 * until the job has stopped with a Finished message. Found and Data read the results back from the
 * document's data. Any dialog a job shows must be answered with UI.OnNextDialog, registered before
 * the call that opens it, because the dialog is modal and blocks that call.
 */
using System.Text.RegularExpressions;
using EZFileFinder.MainForms;
using EZFileFinder.PartControls;
using PelneRix.BackgroundJobHandler;
using PelneRix.TabControl;
using Xunit;

namespace EZFileFinder.Tests;

/// <summary>
/// Running a search: Play, Pause, Stop, the found files and the messages.
/// </summary>
public class SearchJobTests : UITest
{
    /// <summary>
    /// Looked up again on each use; there is one strip on the main form, shared by all tabs.
    /// </summary>
    private JobStatusStrip Strip => UI.Find<JobStatusStrip>(_form);

    /// <summary>
    /// Opens a document with File &gt; New, sets FolderComplex and adds the given folders to
    /// FolderPaths, with subfolders included.
    /// </summary>
    private DocumentForm SearchDocument(params string[] folders)
    {
        var document = NewDocument();
        Search(document).FolderComplex = true;
        Search(document).FolderPaths.AddRange(folders);
        Search(document).IncludeSubfolders = true;
        return document;
    }

    private static Data.SearchData Search(DocumentForm document) => Data(document).SearchData;

    /// <summary>
    /// Only leaf names are kept, so "sub/d.txt" shows as "d.txt". The names are sorted so that
    /// assertions do not depend on the walk order.
    /// </summary>
    private static string[] Found(DocumentForm document) => Data(document).Results.Files.Select(f => f.LeafName).OrderBy(n => n).ToArray();

    /// <summary>
    /// Polls every 10 ms for up to 30 seconds. DoEvents lets the job's updates to the window run
    /// between polls. The last Assert checks again, so a timeout fails the test instead of hanging
    /// it.
    /// </summary>
    private static void WaitFor(Func<bool> done)
    {
        var end = DateTime.Now.AddSeconds(30);
        while (!done() && DateTime.Now < end)
        {
            Application.DoEvents();
            Thread.Sleep(10);
        }
        Assert.True(done());
    }

    private static void Run(DocumentForm document)
    {
        document.JobHandler.Play();
        // Message can be null before the first run; `?.Contains(...) == true` treats null as not
        // yet done.
        WaitFor(() => !document.JobHandler.IsJobRunning() && document.JobHandler.Message?.Contains("Finished") == true);
    }

    /// <summary>
    /// Creates any parent folders so that names such as "sub/d.txt" work. The modified time is set
    /// after the write, because writing the file would change it again.
    /// </summary>
    private string File(string name, string text, DateTime? modified = null)
    {
        var path = Path.Combine(_folder, name);
        Directory.CreateDirectory(Path.GetDirectoryName(path));
        System.IO.File.WriteAllText(path, text);
        if (modified != null)
            System.IO.File.SetLastWriteTime(path, modified.Value);
        return path;
    }

    [Fact]
    public void PlayFindsWhatPassesEveryCriterion()
    {
        File("a.txt", "Hello World");
        File("b.txt", "nothing here");
        File("c.log", "hello");
        File("big.txt", "hello" + new string('x', 2000));
        File(".hidden.txt", "hello");
        File("old.txt", "hello", new DateTime(2020, 1, 1));
        File("sub/d.txt", "HELLO");
        // Only a.txt and sub/d.txt pass every criterion. b.txt lacks "hello", c.log fails the
        // mask, big.txt is 2005 bytes (not under 1 KB), .hidden.txt is hidden, and old.txt falls
        // outside today.
        var document = SearchDocument(_folder);
        var search = Search(document);
        search.TypesComplex = true;
        search.FileTypePatterns.Add("*.txt");
        search.ContentPattern = "hello";
        search.Size = true;
        search.SizeType = EZFileFinder.Data.SearchData.SizeComparison.LessThan;
        search.SizeOne = 1;
        search.SizeOneType = EZFileFinder.Data.SearchData.SizeUnit.KiloByte;
        search.Date = true;
        // A one-day range that covers the files just written but not the 2020 file.
        search.DateOne = search.DateTwo = DateTime.Today;
        // The boxes show the criteria, as when the document is opened: Play searches what they hold.
        UI.Call(document, "MyDoScreenSetup");

        Run(document);
        Assert.Equal(["a.txt", "d.txt"], Found(document));

        // The same document is run again, and the second result replaces the first instead of
        // adding to it.
        search.IncludeSubfolders = false;
        Run(document);
        Assert.Equal(["a.txt"], Found(document));
    }

    [Fact]
    public void PlayAndSaveTakeWhatIsTypedInTheBoxes()
    {
        File("a.txt", "alpha");
        File("b.txt", "beta");
        var document = SearchDocument(_folder);

        // The box is typed into without MyDoScreenSetup, so Play must read the boxes itself.
        UI.Find<TextBox>(UI.Find<UCSearchContents>(document), "txtItem").Text = "alpha";
        Run(document);
        Assert.Equal(["a.txt"], Found(document));

        // The saved file holds 6 only if saving reads the box into SearchData.SizeOne.
        UI.Find<TextBox>(UI.Find<UCSearchAdditional>(document), "txtAdvSizeOne").Text = "6";
        var path = Path.Combine(_folder, "typed.ezff");
        UI.Call(document, "MyDoSaveDocument", path);
        Assert.Equal(6, PelneRix.GeneralLib.Main.ObjectFromXMLFile<EZFileFinder.Data.Data>(path).SearchData.SizeOne);
    }

    [Fact]
    public void TheStripShowsTheCountsAndTheFinishTime()
    {
        File("a.txt", "a");
        File("sub/b.txt", "b");
        var document = SearchDocument(_folder);

        Run(document);

        // Two directories (the root and sub) and three items (a.txt, sub and b.txt) are walked.
        // With no criteria set, all three items count as found, including the folder sub.
        Assert.Matches(new Regex(@"^Dirs:2/2 Items:3/3 Found:3 Finished \d{4}-\d\d-\d\d \d\d:\d\d:\d\d$"), document.JobHandler.Message);
        // The fourth strip item mirrors the job handler's Message.
        Assert.Equal(document.JobHandler.Message, Strip.Items[3].Text);
    }

    [Fact]
    public void PauseHoldsTheWalkPlayResumesAndStopCancels()
    {
        // A thousand files in twenty folders, so that the walk is still running when Pause is
        // called.
        for (var i = 0; i < 1000; i++)
            File($"d{i % 20}/f{i}.txt", "x");
        var document = SearchDocument(_folder);
        var handler = document.JobHandler;

        handler.Play();
        handler.Pause();
        // While paused, only the second of the first three strip items is disabled.
        Assert.Equal([true, false, true], Strip.Items.Cast<ToolStripItem>().Take(3).Select(b => b.Enabled));
        // The first sleep lets any item already in progress finish and post its stats. A second
        // sample 300 ms later must match, while the job still counts as running.
        Thread.Sleep(200);
        Application.DoEvents();
        var stats = Data(document).ProcessStats.ItemsProcessed;
        Thread.Sleep(300);
        Application.DoEvents();
        Assert.Equal(stats, Data(document).ProcessStats.ItemsProcessed);
        Assert.True(handler.IsJobRunning());

        handler.Play();
        Assert.Equal([false, true, true], Strip.Items.Cast<ToolStripItem>().Take(3).Select(b => b.Enabled));
        handler.Stop();
        // Stop ends the job with a Cancelled message, after which only the first item stays
        // enabled.
        WaitFor(() => !handler.IsJobRunning() && handler.Message?.Contains("Cancelled") == true);
        Assert.Equal([true, false, false], Strip.Items.Cast<ToolStripItem>().Take(3).Select(b => b.Enabled));
    }

    [Fact]
    public void TheMessageOpensTheJobMessagesWhichClearAndOkEmpty()
    {
        var document = SearchDocument(_folder);
        Run(document);
        string shown = null;

        // The answer reads the messages text box, then clears it and presses OK. It is registered
        // before the click because the dialog blocks PerformClick.
        UI.OnNextDialog(dialog => { shown = UI.Find<TextBox>(dialog).Text; UI.Press(dialog, "Clear message"); UI.Press(dialog, "OK"); });
        Strip.Items[3].PerformClick();

        Assert.Contains("Started", shown);
        Assert.Contains("Finished", shown);
        Assert.Equal("", document.JobHandler.BigMessage);
    }

    [Fact]
    public void EachDocumentRunsItsOwnSearchAndTheStripFollowsTheActiveTab()
    {
        File("a.txt", "a");
        var first = SearchDocument(_folder);
        // The second document searches a folder that does not exist, so it finds nothing.
        var second = SearchDocument(Path.Combine(_folder, "none"));
        Run(second);
        Tabs.SetActiveTab(0);
        // The first tab has not run yet, so its message is empty; the strip shows the active tab's
        // handler, not the last one run.
        Assert.Equal("", Strip.Items[3].Text ?? "");
        Run(first);
        Assert.Equal(["a.txt"], Found(first));
        Assert.Empty(Found(second));

        // Switching tabs rebinds the strip to that document's handler and its message.
        Tabs.SetActiveTab(1);
        Assert.Same(second.JobHandler, Strip.ActiveJobHandler);
        Assert.Equal(second.JobHandler.Message, Strip.Items[3].Text);
    }

    [Fact]
    public void AFolderThatCannotBeListedIsAnErrorAndTheWalkGoesOn()
    {
        File("a.txt", "a");
        // The missing folder comes first, to show that the error it causes does not stop the walk
        // of the next folder.
        var document = SearchDocument(Path.Combine(_folder, "missing"), _folder);

        Run(document);

        // The error is logged on a line of ResultMessages that begins with "Error:".
        Assert.Contains("\nError:", Data(document).ResultMessages);
        Assert.Equal(["a.txt"], Found(document));
    }

    [Fact]
    public void PlayWithoutAFolderSaysSoAndWalksNothing()
    {
        var document = NewDocument();
        string message = null;

        // Registered before Play, which shows the dialog titled "Message" when there is no folder
        // to search.
        UI.OnNextDialog(dialog => { message = dialog.Text; UI.Press(dialog, "OK"); });
        document.JobHandler.Play();
        WaitFor(() => !document.JobHandler.IsJobRunning());

        Assert.Equal("Message", message);
        // No run starts, so ResultMessages is never set.
        Assert.Null(Data(document).ResultMessages);
    }

    [Fact]
    public void TheRunsMessagesAndStatsAreSavedWithTheDocument()
    {
        File("a.txt", "a");
        var document = SearchDocument(_folder);
        Run(document);
        var path = Path.Combine(_folder, "run.ezff");

        UI.Call(document, "MyDoSaveDocument", path);
        var saved = PelneRix.GeneralLib.Main.ObjectFromXMLFile<EZFileFinder.Data.Data>(path);

        Assert.Equal(Data(document).ResultMessages, saved.ResultMessages);
        // The log starts with a Started line, and a Finished line follows on a later line.
        Assert.Matches("^Started .*\nFinished ", saved.ResultMessages);
        // Only a.txt is walked, so one item is processed.
        Assert.Equal(1, saved.ProcessStats.ItemsProcessed);
        Assert.Equal("a.txt", saved.Results.Files.Single().LeafName);
    }
}

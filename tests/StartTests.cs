/*
 * Shows the main window without the UITest base and checks that File > New opens a single tab
 * holding a DocumentForm whose title starts with "untitled_".
 */
using EZFileFinder.MainForms;
using PelneRix.TabControl;
using Xunit;

namespace EZFileFinder.Tests;

public class StartTests
{
    [Fact]
    public void FileNewOpensADocumentTab()
    {
        using var form = new MainForm();
        form.Show();

        UI.ClickMenu(form, "File", "New");

        var tabs = UI.Find<TabContainer>(form);
        Assert.Equal(1, tabs.TabPageCount);
        Assert.IsType<DocumentForm>(tabs.TabPageFromIndex(0).Content);
        Assert.StartsWith("untitled_", tabs.TabPageFromIndex(0).Text);
    }
}

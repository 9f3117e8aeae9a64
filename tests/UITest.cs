using EZFileFinder.MainForms;
using PelneRix.TabControl;

namespace EZFileFinder.Tests;

/// <summary>
/// A test on the program's main window, shown, with a folder of its own, where a dialog that no
/// test answers is closed.
/// </summary>
public abstract class UITest : IDisposable
{
    protected readonly MainForm _form = new();
    protected readonly string _folder = UI.NewFolder();
    private readonly IDisposable _watchdog = UI.CloseStrayDialogs();

    protected UITest()
    {
        _form.Show();
    }

    public virtual void Dispose()
    {
        _watchdog.Dispose();
        _form.Dispose();
        Directory.Delete(_folder, true);
    }

    protected TabContainer Tabs => UI.Find<TabContainer>(_form);

    private protected DocumentForm Active => (DocumentForm)Tabs.TabPageFromIndex(Tabs.GetActiveIndex()).Content;

    /// <summary>
    /// File > New, and the new document.
    /// </summary>
    private protected DocumentForm NewDocument()
    {
        UI.ClickMenu(_form, "File", "New");
        return Active;
    }

    private protected static Data.Data Data(DocumentForm document) => (Data.Data)UI.Field(document, "_data");
}

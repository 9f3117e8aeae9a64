// Stand-in for the WebBrowser control, whose renderer this machine lacks: Mono's WebBrowser needs
// Gecko, which Debian does not package, and without it a refresh (as when a dialog disables the
// main window) throws once another WebBrowser has been disposed. Being in the contents pane's
// namespace, this class takes the place of System.Windows.Forms.WebBrowser there. It renders
// nothing: it keeps the page text, saves it on ShowSaveAsDialog and cannot print.
namespace EZFileFinder.PartControls;

public class WebBrowser : Control
{
    public WebBrowser()
    {
        BackColor = Color.White;
    }

    public string DocumentText { get; set; }

    public bool AllowWebBrowserDrop { get; set; }

    public bool IsWebBrowserContextMenuEnabled { get; set; }

    public void ShowSaveAsDialog()
    {
        using var dialog = new SaveFileDialog { Filter = "Web Page (*.html)|*.html" };
        if (dialog.ShowDialog() == DialogResult.OK)
            File.WriteAllText(dialog.FileName, DocumentText);
    }

    public void ShowPrintDialog()
    {
    }
}

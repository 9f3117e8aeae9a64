/*
 * Describes one tab: its content control, title, optional icon and tooltip, and the header and
 * close-button rectangles that the layout pass writes into it.
 */
namespace PelneRix.TabControl;

public class TabItem
{
    private Icon _icon;
    private string _text;

    public TabItem(Control content, string text, Icon icon=null, string tooltip=null)
    {
        Content = content;
        Text = text;
        Icon = icon;
        // A null tooltip falls back to the title; later Text changes do not update it.
        Tooltip=tooltip ?? text;
    }

    public Icon Icon
    {
        get
        {
            return _icon;
        }
        set
        {
            _icon = value;
            // Only a tab attached to a panel triggers a relayout; during construction TabPanel is
            // still null, so nothing runs.
            TabPanel?.TabUpdated();
        }
    }

    public string Text
    {
        get
        {
            return _text;
        }
        set
        {
            _text = value;
            TabPanel?.TabUpdated();
        }
    }

    public string Tooltip { get; set; }

    public Control Content { get; private set; }
    public object Tag { get; set; }

    /// <summary>
    /// Written by TabLayoutEngine.LayoutTabs and empty until the first layout pass.
    /// </summary>
    internal Rectangle Bounds { get; set; }
    internal Rectangle CloseBounds { get; set; }
    internal TabPanel TabPanel { get; set; }
}

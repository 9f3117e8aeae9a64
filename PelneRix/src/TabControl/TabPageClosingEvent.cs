/*
 * Lets a TabPageClosing handler stop a close by setting Cancel.
 */
namespace PelneRix.TabControl;

public class TabPageClosingEvent
{
    public TabItem TabItem { get; private set; }
    public bool Cancel { get; set; }

    internal TabPageClosingEvent(TabItem tabItem)
    {
        TabItem = tabItem;
        // A close proceeds unless a handler sets this.
        Cancel = false;
    }
}

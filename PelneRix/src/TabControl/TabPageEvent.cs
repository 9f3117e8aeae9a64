/*
 * Names a selected or closed tab; null when none is selected.
 */
namespace PelneRix.TabControl;

public class TabPageEvent
{
    public TabItem TabItem { get; private set; }

    internal TabPageEvent(TabItem tabItem)
    {
        TabItem = tabItem;
    }
}

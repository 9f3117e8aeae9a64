/*
 * Carries one tab, which may be null, for panel and interaction events.
 */
namespace PelneRix.TabControl;

internal class TabItemEventArgs:EventArgs
{
    public TabItem Tab { get; }
    public TabItemEventArgs(TabItem tab) { Tab = tab; }
}

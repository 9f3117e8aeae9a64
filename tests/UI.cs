using System.Linq;

namespace EZFileFinder.Tests;

/// <summary>
/// Reaches the program's controls and menus the way a user does.
/// </summary>
internal static class UI
{
    public static T Find<T>(Control parent) where T : Control
    {
        return All(parent).OfType<T>().First();
    }

    public static IEnumerable<Control> All(Control parent)
    {
        foreach (Control control in parent.Controls)
        {
            yield return control;
            foreach (var child in All(control))
                yield return child;
        }
    }

    public static void ClickMenu(Form form, params string[] path)
    {
        ToolStripItemCollection items = form.MainMenuStrip.Items;
        ToolStripMenuItem item = null;
        foreach (var text in path)
        {
            item = items.OfType<ToolStripMenuItem>().First(i => i.Text == text);
            items = item.DropDownItems;
        }
        item.PerformClick();
        Application.DoEvents();
    }
}

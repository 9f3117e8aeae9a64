using System.Linq;
using System.Reflection;

namespace EZFileFinder.Tests;

/// <summary>
/// Reaches the program's controls, menus and dialogs the way a user does.
/// </summary>
internal static class UI
{
    public static T Find<T>(Control parent, string name = null) where T : Control
    {
        return All(parent).OfType<T>().First(c => name == null || c.Name == name);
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

    /// <summary>
    /// Clicks the control at a point, as the mouse does.
    /// </summary>
    public static void Click(Control control, Point point)
    {
        var args = new MouseEventArgs(MouseButtons.Left, 1, point.X, point.Y, 0);
        Call(control, "OnMouseDown", args);
        Call(control, "OnMouseUp", args);
        Application.DoEvents();
    }

    /// <summary>
    /// Runs a method that is not public, such as the one a menu item calls after its dialog.
    /// </summary>
    public static object Call(object target, string method, params object[] args)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var info = type.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
            if (info != null)
                return info.Invoke(target, args);
        }
        throw new MissingMethodException(target.GetType().Name, method);
    }

    public static object Field(object target, string field)
    {
        for (var type = target.GetType(); type != null; type = type.BaseType)
        {
            var info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (info != null)
                return info.GetValue(target);
        }
        throw new MissingFieldException(target.GetType().Name, field);
    }

    /// <summary>
    /// Answers the next modal dialog from a timer, which runs inside the dialog's message loop. The
    /// dialog is answered at the tick after the one that first sees it, once it has set itself up.
    /// </summary>
    public static void OnNextDialog(Action<Form> answer)
    {
        var timer = new System.Windows.Forms.Timer { Interval = 100 };
        Form seen = null;
        timer.Tick += (sender, e) =>
        {
            var dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
            if (dialog == null || dialog != seen)
            {
                seen = dialog;
                return;
            }
            timer.Stop();
            answer(dialog);
        };
        timer.Start();
    }

    /// <summary>
    /// Runs an action and gives the titles of the dialogs it opened, each closed as it is seen.
    /// </summary>
    public static List<string> DialogsShownBy(Action action)
    {
        var shown = new List<string>();
        using var timer = new System.Windows.Forms.Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            foreach (var dialog in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
            {
                shown.Add(dialog.Text);
                dialog.Close();
            }
        };
        timer.Start();
        action();
        return shown;
    }

    /// <summary>
    /// Closes any dialog still open at two ticks five seconds apart, so a job that asks what its
    /// test does not answer fails the test instead of stopping the run.
    /// </summary>
    public static IDisposable CloseStrayDialogs()
    {
        var timer = new System.Windows.Forms.Timer { Interval = 5000 };
        var seen = new List<Form>();
        timer.Tick += (sender, e) =>
        {
            var open = Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList();
            foreach (var dialog in open.Intersect(seen))
                dialog.Close();
            seen = open;
        };
        timer.Start();
        return timer;
    }

    /// <summary>
    /// Answers Mono's Save dialog with a file type and a full file name. The dialog is first taken
    /// to the "Personal" place: it refuses any name while it shows a place with no folder on disk.
    /// </summary>
    public static void SaveAs(Form dialog, string path, int fileType = 0)
    {
        Call(All(dialog).First(c => c.Text == "Personal"), "OnClick", EventArgs.Empty);
        var boxes = All(dialog).Where(c => c.GetType() == typeof(ComboBox)).Cast<ComboBox>().ToList();
        boxes.Single(b => b.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = fileType;
        boxes.Single(b => b.DropDownStyle != ComboBoxStyle.DropDownList).Text = path;
        Press(dialog, "Save");
    }

    public static void Press(Form dialog, string buttonText)
    {
        All(dialog).OfType<Button>().First(b => b.Text == buttonText).PerformClick();
    }

    public static string NewFolder()
    {
        var folder = Path.Combine(Path.GetTempPath(), "ezff-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(folder);
        return folder;
    }
}

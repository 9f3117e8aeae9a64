using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.Json;
using System.Xml.Serialization;

namespace PelneRix.GeneralLib;

public static class Main
{
    #region "XML file creation and reading"

    /// <summary>
    /// Reads the whole file into memory before deserializing; I/O and XML errors are passed through
    /// to the caller.
    /// </summary>
    public static T? ObjectFromXMLFile<T> (string filePath)
    {
        var xml = File.ReadAllText (filePath);
        return ObjectFromXMLString<T> (xml);
    }

    public static void ObjectToXMLFile<T> (string filePath, T? obj)
    {
        string xml = ObjectToXmlString (obj);
        File.WriteAllText (filePath, xml);
    }

    /// <summary>
    /// Creates a new XmlSerializer per call; for a plain type constructor the framework caches the
    /// generated serializer.
    /// </summary>
    public static T ObjectFromXMLString<T> (string xml)
    {
        var serializer = new XmlSerializer (typeof (T));

        using var reader = new StringReader (xml);
        // The null-forgiving cast hides a null result, e.g. for an xsi:nil root.
        return (T) serializer.Deserialize (reader)!;
    }

    public static string ObjectToXmlString<T> (T? obj)
    {
        var serializer = new XmlSerializer (typeof (T));

        using var writer = new StringWriter();
        serializer.Serialize (writer, obj);
        return writer.ToString();
    }

    /// <summary>
    /// Clones an object of type T.  Very slow as it uses JSON serialization and
    /// deserialization.
    /// </summary>
    /// <param name="source">The object to clone</param>
    /// <returns>The cloned object.</returns>
    /// <exception cref="ArgumentNullException">Thrown when source or the clone is null.</exception>
    public static T ObjectClone<T> (T source)
    {
        // JSON round-trip copies only what System.Text.Json can serialize: public properties and,
        // with IncludeFields, public fields; private state is lost.
        ArgumentNullException.ThrowIfNull (source, "source cannot be null.");

        var options = new JsonSerializerOptions
        {
            WriteIndented = false,          // no pretty print
            IncludeFields = true,           // include any public fields
            TypeInfoResolver = new System.Text.Json.Serialization.Metadata.DefaultJsonTypeInfoResolver()
        };

        string json = JsonSerializer.Serialize (source, options);
        T? copy = JsonSerializer.Deserialize<T> (json, options);

        // A JSON "null" result would otherwise surface later as a null copy.
        ArgumentNullException.ThrowIfNull (copy, "Null object returned for clone of " + typeof (T).ToString());

        return copy;
    }

    /// <summary>
    /// Copies all public readable and writable instance properties of type T
    /// from source to target.
    /// </summary>
    /// <param name="source">The object to copy from</param>
    /// <param name="target">The object to copy to</param>
    public static void CopyProperties<T> (T source, T target)
    {
        // Reflects over the static type T, so extra properties of a derived runtime type are not
        // copied.
        foreach (PropertyInfo prop in typeof (T).GetProperties (BindingFlags.Public | BindingFlags.Instance))
        {
            if (prop.CanRead && prop.CanWrite)
            {
                object? value = prop.GetValue (source);
                // References are copied, not cloned; the target shares nested objects with the
                // source.
                prop.SetValue (target, value);
            }
        }
    }

    #endregion

    #region "Error dialogs"

    /// <summary>
    /// Centralized Error display message.
    /// </summary>
    /// <param name="message"></param>
    public static void ReportError (string message)
    {
        System.Windows.Forms.MessageBox.Show (
            "An unexpected error occurred:\n\n" + message,
            "Error",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Error);
    }

    /// <summary>
    /// Centralized Error display message.
    /// </summary>
    /// <param name="ex"></param>
    public static void ReportError (this Exception ex)
    {
        ReportError (ex.Message);
    }

    /// <summary>
    /// Centralized Message display message.
    /// </summary>
    /// <param name="message"></param>
    public static void ReportMessage (string? message)
    {
        System.Windows.Forms.MessageBox.Show (
            message ?? "",
            "Message",
            System.Windows.Forms.MessageBoxButtons.OK,
            System.Windows.Forms.MessageBoxIcon.Information);
    }

    /// <summary>
    /// Does .ShowDialog for a form with special logic to ensure that
    /// default button is set properly.
    /// </summary>
    /// <param name="form"></param>
    public static System.Windows.Forms.DialogResult ShowFormDialog (this System.Windows.Forms.Form form)
    {
        // Clearing the active control first lets SelectNextControl start from the first tab stop.
        form.ActiveControl = null;

        // This forces the form to activate and select the default button
        form.SelectNextControl (null, true, true, true, true);

        return form.ShowDialog();
    }

    #endregion

    #region "Shell operations"

    /// <summary>
    /// Opens the containing folder for a file based on the filename.
    /// </summary>
    /// <param name="filename"></param>
    public static void OpenContainingFolder (string? filename)
    {
        try
        {
            // Quotes are stripped so the path cannot break out of the /select argument.
            if (filename != null)
                Process.Start ("explorer.exe", "/select,\"" + filename.Replace ("\"", string.Empty) + "\"");
        }
        catch (Exception ex)
        {
            ReportError (ex);
        }
    }

    /// <summary>
    /// Opens a file based on the filename.
    /// </summary>
    /// <param name="filename"></param>
    public static void OpenFile (string? filename)
    {
        try
        {
            if (!string.IsNullOrWhiteSpace (filename))
                Process.Start (new ProcessStartInfo (filename) { UseShellExecute = true });
        }
        catch (Exception ex)
        {
            ReportError (ex);
        }
    }

    /// <summary>
    ///  Gets the help filename, which is always helpfile.pdf in the startup path.
    /// </summary>
    public static string HelpFilename
    {
        get
        {
            return Path.Combine (System.Windows.Forms.Application.StartupPath, "helpfile.pdf");
        }
    }

    /// <summary>
    /// Returns true if the help file exists, false otherwise.
    /// </summary>
    public static bool HasHelpFile()
    {
        return File.Exists (HelpFilename);
    }

    /// <summary>
    /// Opens the help file, which is a local PDF file.
    /// </summary>
    public static void ShowHelpFile()
    {
        try
        {
            // A missing help file is ignored without any message to the user.
            if (HasHelpFile())
            {
                OpenFile (HelpFilename);
            }
        }
        catch (Exception ex)
        {
            ReportError (ex);
        }
    }

    #endregion
}

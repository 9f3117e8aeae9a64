using System.Xml.Serialization;

namespace PelneRix.OptionsHandler;

/// <summary>
/// Internal class to hold loaded options and their file paths.
/// </summary>
internal class LoadedOptions
{
    /// <summary>
    /// File that this instance is written back to when the application exits.
    /// </summary>
    public string Path { get; set; }
    /// <summary>
    /// Held as object so one dictionary can keep options of any type; the exit handler serializes
    /// using its runtime type.
    /// </summary>
    public object Options { get; set; }

    public LoadedOptions(string path, object options)
    {
        Path = path;
        Options = options;
    }
}

/// <summary>
/// Main class of the options handler.
/// </summary>
/// <remarks>
/// A summary of the overall data strategy is as follows (all may be modified):
/// 
/// %APPDATA% typically points to: C:/Users/UserName/AppData/Roaming
/// 
/// This directory is a separate location from "My documents"
///     Example: C:/Users/UserName/Documents
/// 
/// Root Application directory is like: C:/Users/UserName/AppData/Roaming/DataRoot/AppName
/// 
/// Files in the directory may be options like     : Key.Namespace.ClassName
/// 
/// Subdirectories of data like projects are like: C:/Users/UserName/AppData/Roaming/DataRoot/AppName/ProjectName
/// 
/// </remarks>
public static class Main
{
    // Dictionary to keep track of loaded and stored options, keyed by their file path
    private static readonly Dictionary<string, LoadedOptions> _options;

    /// <summary>
    /// Static constructor to initialize the options dictionary and hook into application exit
    /// </summary>
    static Main()
    {
        // Subscribing here means the exit save is hooked the first time any member of this class
        // is touched, before any options can be loaded.
        _options = [];
        System.Windows.Forms.Application.ApplicationExit += OnApplicationExit;
    }

    /// <summary>
    /// Gets the data root path, which is the company folder
    /// under %APPDATA%.
    /// </summary>
    public static string GetDataRoot()
    {
        // ApplicationData is the roaming profile folder, so settings follow the user rather than
        // the machine.
        var appData = Environment.GetFolderPath (Environment.SpecialFolder.ApplicationData);
        return Path.Combine (appData, "NorvoRia Software");
    }

    /// <summary>
    /// The entry assembly's simple name, without version or culture, used as the per-application
    /// folder name.
    /// </summary>
    public static string GetAppName()
    {
        // GetEntryAssembly can return null when called from unmanaged code or some test hosts, so
        // this fails fast instead of building a bad path.
        var entryAssembly = System.Reflection.Assembly.GetEntryAssembly()
            ?? throw new System.ArgumentNullException ("Assembly is null");

        return entryAssembly.GetName().Name
            ?? throw new System.ArgumentNullException ("Produce name");
    }

    /// <summary>
    /// Gets the application data path for the current application, which is the
    /// entry assembly name inside the data root.
    /// </summary>
    public static string GetAppDataPath()
    {
        return GetAppDataPath (GetAppName());
    }

    /// <summary>
    /// Gets the data path by application name inside the data root.
    /// </summary>
    public static string GetAppDataPath (string appName)
    {
        return System.IO.Path.Combine (GetDataRoot(), appName);
    }

    /// <summary>
    /// File name is key + "." + full type name, e.g. key "Main" and type App.Settings give
    /// "Main.App.Settings" inside the app data folder.
    /// </summary>
    public static string GetOptionsPath (string appName, string key, Type T)
    {
        var name = key + "." + T.FullName;
        return GetOptionsPath (appName, name);
    }

    /// <summary>
    /// Gets the options path using the current application name.
    /// The file name is the key followed by the full type name.
    /// </summary>
    /// <param name="key">The key of the options</param>
    /// <param name="T">The type of the options</param>
    public static string GetOptionsPath (string key, Type T)
    {
        return GetOptionsPath (GetAppName(), key, T);
    }

    /// <summary>
    /// Gets the options path using the application name.
    /// The options are looked for in the application data directory.
    /// </summary>
    /// <param name="appName">The application name</param>
    /// <param name="fileName">The name of the file (non-path) inside the appData directory to use</param>
    public static string GetOptionsPath (string appName, string fileName)
    {
        return System.IO.Path.Combine (GetAppDataPath (appName), fileName);
    }

    /// <summary>
    /// Gets the options path using the current application name.
    /// The options are looked for in the application data directory.
    /// </summary>
    /// <param name="fileName">The name of the file (non-path) inside the appData directory to use</param>
    public static string GetOptionsPath (string fileName)
    {
        return System.IO.Path.Combine (GetAppDataPath(), fileName);
    }

    /// <summary>
    /// Loads options using the current application name.
    /// The default file name for options is based on the key and typeof (T).FullName.
    /// </summary>
    /// <typeparam name="T">The type of options to load. Must be a class implementing IOptions or not.</typeparam>
    /// <returns>An instance of T with options loaded.  Unless creating a new class, in which case
    /// its ready to go.</returns>
    public static T LoadOptions<T> (string key)
    {
        return LoadOptions<T> (GetAppName(), key);
    }


    /// <summary>
    /// Loads options using the application name.
    /// The default file name for options is based on the key and typeof (T).FullName.
    /// </summary>
    /// <typeparam name="T">The type of options to load. Must be a class implementing IOptions or not.</typeparam>
    /// <param name="appName">The application name</param>
    /// <returns>An instance of T with options loaded.  Unless creating a new class, in which case
    /// its ready to go.</returns>
    public static T LoadOptions<T> (string appName, string key)
    {
        // Generate default filename based on type name
        var filePath = GetOptionsPath (appName, key, typeof (T));

        // Both a missing file and a file that fails to deserialize land in the else branch, so a
        // corrupt options file is replaced silently by defaults.
        if (TryLoadFile<T> (filePath, out var o))
        {
            // Call ClassLoaded if implemented
            if (o is IOptions io)
                io.ClassLoaded();
        }
        else
        {
            // Options file didn't exist or failed to deserialize, create new ones
            o = Activator.CreateInstance<T>();

            // Call ClassCreated if implemented
            if (o is IOptions created)
                created.ClassCreated();
        }

        // Throw if unable to create code
        if (o == null)
            throw new Exception ("Cannot create class " + typeof (T).FullName);

        // Store in dictionary for later OnAppExit serialization; loading the same file again
        // replaces the earlier entry.
        _options[filePath] = new LoadedOptions (filePath, o);
        // The same instance is kept in the dictionary, so caller edits to it are what gets saved
        // on exit.
        return o;
    }

    /// <summary>
    /// Looks up previously loaded options of type T using the specified key.
    /// </summary>
    /// <typeparam name="T">The type of options to look up. Must match the type used when loading.</typeparam>
    /// <param name="key">The key used to look up the options.</param>    
    /// <returns>The previously loaded options instance of type T.</returns>
    /// <exception cref="KeyNotFoundException">Thrown when the specified key is not found.</exception>
    public static T LookupOptions<T> (string key)
    {
        if (_options.TryGetValue (GetOptionsPath (key, typeof (T)), out var options))
            return (T) options.Options;

        throw new KeyNotFoundException($"Key '{key}' not found or not of type {typeof(T).Name}.");
    }

    /// <summary>
    /// Looks up previously loaded options of type T using the specified key.  If not
    /// found it will attempt to load them from default location.
    /// </summary>
    /// <typeparam name="T">The type of options to look up. Must match the type used when loading.</typeparam>
    /// <param name="key">The key used to look up the options.</param>        
    /// <returns>The previously loaded options instance of type T.</returns>
    /// <exception cref="Exception">Thrown when the options cannot be created.</exception>
    public static T LookupOrLoadOptions<T> (string key)
    {
        return LookupOrLoadOptions<T> (GetAppName(), key);
    }

    /// <summary>
    /// Looks up previously loaded options of type T using the specified key.  If not
    /// found it will attempt to load them from default location.
    /// </summary>
    /// <typeparam name="T">The type of options to look up. Must match the type used when loading.</typeparam>
    /// <param name="appName">The application name</param>
    /// <param name="key">The key used to look up the options.</param>
    /// <returns>The previously loaded options instance of type T.</returns>
    /// <exception cref="Exception">Thrown when the options cannot be created.</exception>
    public static T LookupOrLoadOptions<T> (string appName, string key)
    {
        if (_options.TryGetValue (GetOptionsPath (appName, key, typeof (T)), out var options))
            return (T) options.Options;

        // LoadOptions adds the options to the dictionary, so the next lookup finds them.
        return LoadOptions<T> (appName, key);
    }

    // When the entire application ends we hook in here to
    // save all the options out to their filenames.
    private static void OnApplicationExit (object? sender, EventArgs e)
    {
        // Each entry is saved on its own, so one failing write does not stop the others from being
        // saved.
        foreach (var (_, options) in _options)
        {
            try
            {
                Type T = options.Options.GetType();
                string filePath = options.Path;
                // The directory is created here rather than at load time, so nothing is written to
                // disk until the application exits.
                string directoryPath = Path.GetDirectoryName (filePath)!;

                if (directoryPath != null && !Directory.Exists (directoryPath))
                    Directory.CreateDirectory (directoryPath);

                // Serializes with the runtime type, which can be a subclass of the T used to load
                // it.
                var serializer = new XmlSerializer (T);
                using var stringWriter = new StringWriter();
                serializer.Serialize (stringWriter, options.Options);
                // Overwrites the whole file each exit; options are saved even if they were never
                // changed.
                File.WriteAllText (filePath, stringWriter.ToString());
            }
            catch (Exception)
            {
                // If unable to save options, just skip.
            }
        }
    }


    /// <summary>
    /// Attempts to deserialize the options based on file path.
    /// </summary>
    /// <param name="fileName">The options file path</param>
    /// <param name="loadedObject">The deserialized options, or default if not loaded</param>
    /// <returns>True if the file was loaded, false otherwise.</returns>
    private static bool TryLoadFile<T> (string fileName, out T? loadedObject)
    {
        // Deserialization errors are swallowed so the caller falls back to a fresh instance.
        if (File.Exists (fileName))
        {
            try
            {
                loadedObject = GeneralLib.Main.ObjectFromXMLFile<T> (fileName);
                return true;
            }
            catch (Exception)
            {
            }
        }

        loadedObject = default;
        return false;
    }
}

/*
 * Application settings stored under the key "options". They hold recent and favourite lists of
 * folders, contents and types, the last display layout, a display font, and the maximum file size
 * passed to content checks. The lists are filled through RecentOrFavsAddItem, whose rules differ
 * between recent and favourite lists. The size setting is turned into a single long by
 * Data.Data.CalcSize.
 */
using System.Xml.Serialization;
using PelneRix.OptionsHandler;
using EZFileFinder.Data;

namespace EZFileFinder.Options;

[Serializable]
public class Options : IOptions
{
    private readonly List<string> _recentFolders;
    private readonly List<string> _recentContents;
    private readonly List<string> _recentTypes;

    private readonly List<string> _favsFolders;
    private readonly List<string> _favsContents;
    private readonly List<string> _favsTypes;

    private LastDisplay _lastDisplay;

    private Font? _font;
    private int _maxFileSizeType;
    private int _maxFileSizeValue;

    /// <summary>
    /// Each read goes through the options handler's lookup-or-load, and GetList uses this rather
    /// than its own instance's fields.
    /// </summary>
    public static Options MyOptions => Main.LookupOrLoadOptions<Options>("options");

    public Options()
    {
        _recentFolders = [];
        _recentContents = [];
        _recentTypes = [];

        _favsFolders = [];
        _favsContents = [];
        _favsTypes = [];

        _lastDisplay = new LastDisplay();
    }

    /// <summary>
    /// Returns null for a list type that has no list, and RecentOrFavsAddItem treats that as a
    /// no-op.
    /// </summary>
    public List<string>? GetList(bool recent, SearchData.ListType listType)
    {
        List<string>? list;

        if (recent)
        {
            list = listType switch
            {
                SearchData.ListType.Folders => MyOptions.RecentFolders,
                SearchData.ListType.Contents => MyOptions.RecentContents,
                SearchData.ListType.Types => MyOptions.RecentTypes,
                _ => null
            };
        }
        else
        {
            list = listType switch
            {
                SearchData.ListType.Folders => MyOptions.FavsFolders,
                SearchData.ListType.Contents => MyOptions.FavsContents,
                SearchData.ListType.Types => MyOptions.FavsTypes,
                _ => null
            };
        }

        return list;
    }


    public List<string> RecentFolders => _recentFolders;

    public List<string> RecentContents => _recentContents;

    public List<string> RecentTypes => _recentTypes;

    public List<string> FavsFolders => _favsFolders;

    public List<string> FavsContents => _favsContents;

    public List<string> FavsTypes => _favsTypes;

    public LastDisplay LastDisplay1
    {
        get => _lastDisplay;
        set => _lastDisplay = value;
    }

    /// <summary>
    /// Not written to XML, so after a load it falls back to Courier New 12 on first read.
    /// </summary>
    [XmlIgnore]
    public Font Font
    {
        get
        {
            _font ??= new Font("Courier New", 12f);

            return _font;
        }
        set => _font = value;
    }

    public int MaxFileSizeValue
    {
        get => _maxFileSizeValue;
        set => _maxFileSizeValue = value;
    }

    public int MaxFileSizeType
    {
        get => _maxFileSizeType;
        set => _maxFileSizeType = value;
    }

    /// <summary>
    /// Combines the stored type and value through Data.Data.CalcSize, and the search job reads it
    /// once per run.
    /// </summary>
    public long GetMaxFileSize()
    {
        return Data.Data.CalcSize(_maxFileSizeType, _maxFileSizeValue);
    }

    /// <summary>
    /// Null or empty items are ignored. Matching uses ordinal string equality, so items that differ
    /// only in case count as different.
    /// </summary>
    public void RecentOrFavsAddItem(bool recent, SearchData.ListType type, string? item)
    {
        if (string.IsNullOrEmpty(item))
        {
            return;
        }

        List<string>? list = GetList(recent, type);

        if (list == null)
        {
            return;
        }

        if (recent)
        {
            // Recent lists are newest first and capped at 10. Adding a new item to a full list of
            // 10 inserts it at 0, and RemoveRange(10, 1) then drops the oldest.
            if (!list.Contains(item))
            {
                list.Insert(0, item);
                if (list.Count > 10)
                {
                    list.RemoveRange(10, list.Count - 10);
                }
            }
            else
            {
                // An existing item is moved to the front rather than added twice.
                list.Remove(item);
                list.Insert(0, item);
            }
        }
        else
        {
            // Favourite lists have no cap: new items are appended and the list is sorted again.
            if (!list.Contains(item))
            {
                list.Add(item);
                list.Sort();
            }
        }
    }

    public void RecentOrFavsAddFromClipboard(bool recent, SearchData.ListType type)
    {
        if (!Clipboard.ContainsText())
        {
            return;
        }

        // Splits only on CRLF. Blank lines are dropped, and text separated by bare LF stays a
        // single item.
        string[] lines = Clipboard.GetText().Split(["\r\n"], StringSplitOptions.RemoveEmptyEntries);

        RecentOrFavsAddFromList(recent, type, lines);
    }

    /// <summary>
    /// Adds each item through RecentOrFavsAddItem, so the chosen list keeps its own rule.
    /// </summary>
    public void RecentOrFavsAddFromList(bool recent, SearchData.ListType type, string[] items)
    {
        // For a recent list, items end up in reverse order: adding a, b, c leaves c, b, a at the
        // front.
        foreach (string item in items)
        {
            RecentOrFavsAddItem(recent, type, item);
        }
    }

    private void ResetInternal()
    {
        // These defaults are applied on first creation and on reset, while a loaded file keeps its
        // own values.
        _maxFileSizeType = 2;
        _maxFileSizeValue = 100;

        _lastDisplay.Reset();
    }

    void IOptions.ClassCreated()
    {
        ResetInternal();
    }

    void IOptions.ClassLoaded()
    {
        // Nothing to do when loaded.
    }

    void IOptions.ClassReset()
    {
        ResetInternal();
    }
}

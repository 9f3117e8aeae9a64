/*
 * Keeps a recent-documents list stored in options loaded under the key "recent". Callers can add,
 * remove or clear entries and show the recent-files form. Both the options and the form are
 * created once, in the static constructor on first use of the class, and every method works on
 * that same RecentDocuments list.
 */
using System;
using PelneRix.RecentHandler.Data;

namespace PelneRix.RecentHandler;

public static class Main
{
    #region --// Section: Constructor //--
    static Main() { _recentOptions = OptionsHandler.Main.LoadOptions<RecentOptions>("recent"); _recentFilesForm = new(); }
    #endregion

    #region --// Section: Properties //--
    internal static RecentOptions RecentOptions => _recentOptions;
    #endregion

    #region --// Section: Methods //-
    public static void AddDocument(string fileName)
    {
        if (fileName == null) return;

        // don't add if disabled
        if (RecentOptions.MaxRecentDocuments <= 0) return;
        // A name that LookupFilename finds is not added again; only its UpdateDate is refreshed.
        var recentDoc = RecentOptions.LookupFilename(fileName);

        // if not found, create and add
        if (recentDoc == null)
        {
            recentDoc = new RecentDocument
            {
                FileName = fileName,
                UpdateDate = DateTime.Now,
            };

            RecentOptions.RecentDocuments.Add(recentDoc);
            // TrimList runs only after an add, since refreshing a timestamp does not grow the
            // list.
            RecentOptions.TrimList();
        }
        else recentDoc.UpdateDate = DateTime.Now;
    }

    public static void RemoveDocument(string fileName)
    {
        if (fileName == null) return;
        var doc = RecentOptions.LookupFilename(fileName);
        if (doc != null) RecentOptions.RecentDocuments.Remove(doc);
    }

    public static void ClearList()
    {
        RecentOptions.RecentDocuments.Clear();
    }

    /// <summary>
    /// Returns whatever string Display gives back, and the same form instance is reused on every
    /// call.
    /// </summary>
    public static string ShowRecent() => _recentFilesForm.Display();
    #endregion

    #region --// Section: Static Fields //--
    private static readonly RecentOptions _recentOptions;
    private static readonly RecentFiles _recentFilesForm;
    #endregion
}

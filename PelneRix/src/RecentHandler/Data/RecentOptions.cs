using System;
using System.Collections.Generic;
using System.Linq;

namespace PelneRix.RecentHandler.Data;

/// <summary>
/// The recent documents list, saved by the options handler under the key "recent".
/// </summary>
public class RecentOptions
{
    #region --// Section: Properties //--
    public int MaxRecentDocuments { get; set; } = 10;

    public List<RecentDocument> RecentDocuments { get; set; } = [];
    #endregion

    #region --// Section: Methods //--
    public RecentDocument? LookupFilename(string fileName)
    {
        return RecentDocuments.FirstOrDefault(doc => doc.FileName == fileName);
    }

    /// <summary>
    /// Drops the oldest documents until no more than MaxRecentDocuments are left.
    /// </summary>
    public void TrimList()
    {
        while (RecentDocuments.Count > Math.Max(MaxRecentDocuments, 0))
        {
            RecentDocuments.Remove(RecentDocuments.OrderBy(doc => doc.UpdateDate).First());
        }
    }
    #endregion
}

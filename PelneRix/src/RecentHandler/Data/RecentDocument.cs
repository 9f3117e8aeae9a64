using System;

namespace PelneRix.RecentHandler.Data;

/// <summary>
/// One recent-list entry. UpdateDate orders the list, newest first.
/// </summary>
public class RecentDocument
{
    public string? FileName { get; set; }

    public DateTime UpdateDate { get; set; }
}

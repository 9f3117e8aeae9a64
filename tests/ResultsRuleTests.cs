/*
 * Plain unit tests with no window: ResultsFiles.Main, aliased Sorting, compares two entries for a
 * named column, and UndoHandler keeps the undo and redo stacks. Sort returns a sign, below, at or
 * above zero, in the manner of a comparer. The undo test follows one transaction from begin to
 * end, then pops it and uses the redo stack alone.
 */
using PelneRix.UndoHandler;
using ResultsFiles.Data;
using Xunit;
using Sorting = ResultsFiles.Main;

namespace EZFileFinder.Tests;

/// <summary>
/// The sort rules of the results list and the undo and redo stacks behind it.
/// </summary>
public class ResultsRuleTests
{
    private static ResultFile Entry(string fullName, long size = 0, FileAttributes attributes = FileAttributes.Normal, string extension = "")
    {
        // Builds an entry in memory only; LeafName comes from the path, while Extension is passed
        // separately and not derived.
        return new ResultFile { FullName = fullName, LeafName = Path.GetFileName(fullName), Size = size, Attributes = attributes, Extension = extension };
    }

    [Fact]
    public void SortRulesOrderByColumnWithFoldersLastAndFullNamesBreakingTies()
    {
        var folder = Entry("/x/folder", attributes: FileAttributes.Directory);
        var big = Entry("/x/big", 100);
        var small = Entry("/x/small", 5);
        // For Size and Real Size the smaller file sorts first and folders sort after files; two
        // folders compare equal on Size even with different paths.
        Assert.True(Sorting.Sort("Size", small, big) < 0);
        Assert.True(Sorting.Sort("Real Size", big, folder) < 0);
        Assert.True(Sorting.Sort("Size", folder, small) > 0);
        Assert.Equal(0, Sorting.Sort("Size", folder, Entry("/y", attributes: FileAttributes.Directory)));

        // Name and Full Name ignore case: "a" sorts before "Z" and "/x/a" before "/X/b".
        Assert.True(Sorting.Sort("Name", Entry("/x/a"), Entry("/x/Z")) < 0);
        Assert.True(Sorting.Sort("Full Name", Entry("/x/a"), Entry("/X/b")) < 0);
        // Equal extensions, in any case, fall back to the full path, so "/b" comes after "/a";
        // different extensions sort by extension.
        Assert.True(Sorting.Sort("Extension", Entry("/b/f.TXT", extension: ".TXT"), Entry("/a/f.txt", extension: ".txt")) > 0);
        Assert.True(Sorting.Sort("Extension", Entry("/b/f.txt", extension: ".txt"), Entry("/a/f.txt", extension: ".txt")) > 0);
        Assert.True(Sorting.Sort("Extension", Entry("/b/f.log", extension: ".log"), Entry("/a/f.txt", extension: ".txt")) < 0);
        // Equal attributes fall back to the full path; Archive sorts before Hidden.
        Assert.True(Sorting.Sort("Attributes", Entry("/b", attributes: FileAttributes.Hidden), Entry("/a", attributes: FileAttributes.Hidden)) > 0);
        Assert.True(Sorting.Sort("Attributes", Entry("/b", attributes: FileAttributes.Archive), Entry("/a", attributes: FileAttributes.Hidden)) < 0);
    }

    [Fact]
    public void UndoGroupsATransactionAndKeepsRedoApart()
    {
        var undo = new UndoHandler();
        undo.UndoBeginTrans("delete");
        undo.UndoDeleteItem(null, "first");
        undo.UndoDeleteItem(null, "second");
        // While a transaction is open nothing can be undone, and taking an undo item or starting a
        // redo transaction throws.
        Assert.False(undo.CanUndo);
        Assert.Throws<InvalidOperationException>(() => undo.GetUndoItem());
        Assert.Throws<InvalidOperationException>(() => undo.RedoBeginTrans("redo"));
        undo.UndoEndTrans();

        // The transaction comes back as one item with its name, holding its entries in reverse of
        // the order they were recorded.
        var group = Assert.IsType<UndoItemTrans>(undo.GetUndoItem());
        Assert.Equal("delete", group.Name);
        Assert.Equal(["second", "first"], group.Items.Cast<UndoItemDelete>().Select(i => i.Data));
        Assert.False(undo.CanUndo);
        // Taking the item empties the undo stack, and GetUndoItem then gives null, not an
        // exception.
        Assert.Null(undo.GetUndoItem());

        // A redo insert fills only the redo stack; ending a transaction that was never begun
        // throws.
        undo.RedoInsertItem("again");
        Assert.True(undo.CanRedo);
        Assert.False(undo.CanUndo);
        Assert.Equal("again", Assert.IsType<UndoItemInsert>(undo.GetRedoItem()).ItemReference);
        Assert.Throws<InvalidOperationException>(() => undo.UndoEndTrans());
    }
}

/*
 * Calls SearchData's check methods directly, without a window: masks, sizes, dates, attributes and
 * contents. Each test sets only the fields its criterion reads and checks cases on both sides of
 * each boundary. Files are written into a temporary folder that Dispose deletes with all its
 * contents.
 */
using EZFileFinder.Data;
using EZFileFinder.JobClasses;
using Xunit;
using static EZFileFinder.Data.SearchData;

namespace EZFileFinder.Tests;

/// <summary>
/// The rules that decide whether a file passes a criterion.
/// </summary>
public class SearchRuleTests : IDisposable
{
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets a folder of its own.
    /// </summary>
    private readonly string _folder = UI.NewFolder();

    public void Dispose()
    {
        Directory.Delete(_folder, true);
    }

    private FileInfo File(string name, string text)
    {
        var path = Path.Combine(_folder, name);
        System.IO.File.WriteAllText(path, text);
        return new FileInfo(path);
    }

    [Fact]
    public void MasksMatchTheLeafNameWithoutCaseAndAnyMaskWillDo()
    {
        var search = new SearchData();
        Assert.True(search.CheckFileMask("Notes.TXT", ["*.txt"]));
        Assert.True(search.CheckFileMask("a.md", ["*.txt", "?.md"]));
        // "?" matches exactly one character, so "ab.md" fails both masks.
        Assert.False(search.CheckFileMask("ab.md", ["*.txt", "?.md"]));
        // An empty mask list accepts every name.
        Assert.True(search.CheckFileMask("anything", []));
    }

    [Fact]
    public void SizesCompareInTheirUnitsAndBetweenIsInclusive()
    {
        // Both limits are in KiloByte, which the asserts show to be 1024 bytes: 1 KB is 1024 and 2
        // KB is 2048.
        var search = new SearchData { Size = true, SizeOne = 1, SizeOneType = SizeUnit.KiloByte, SizeTwo = 2, SizeTwoType = SizeUnit.KiloByte };
        bool Check(SizeComparison comparison, long length)
        {
            search.SizeType = comparison;
            return search.CheckSize(length);
        }

        Assert.Equal([true, false], new[] { Check(SizeComparison.LessThan, 1023), Check(SizeComparison.LessThan, 1024) });
        Assert.Equal([true, false], new[] { Check(SizeComparison.LessThanOrEqualTo, 1024), Check(SizeComparison.LessThanOrEqualTo, 1025) });
        Assert.Equal([true, false], new[] { Check(SizeComparison.EqualTo, 1024), Check(SizeComparison.EqualTo, 1025) });
        // Between includes both ends: 1024 and 2048 pass, while 1023 and 2049 fail.
        Assert.Equal([false, true, true, false], new[] { Check(SizeComparison.Between, 1023), Check(SizeComparison.Between, 1024), Check(SizeComparison.Between, 2048), Check(SizeComparison.Between, 2049) });
        Assert.Equal([true, false], new[] { Check(SizeComparison.GreaterThanOrEqualTo, 1024), Check(SizeComparison.GreaterThanOrEqualTo, 1023) });
        Assert.Equal([true, false], new[] { Check(SizeComparison.GreaterThan, 1025), Check(SizeComparison.GreaterThan, 1024) });
        // With unit 3, the value 5 is scaled by 1024 three times: 5 × 1,073,741,824 =
        // 5,368,709,120.
        Assert.Equal(5368709120, Data.Data.CalcSize(3, 5));
    }

    [Fact]
    public void DatesCompareWholeDaysOfTheChosenField()
    {
        var file = File("dated.txt", "x");
        file.LastWriteTime = new DateTime(2024, 3, 5, 9, 0, 0);
        file.LastAccessTime = new DateTime(2024, 3, 9, 9, 0, 0);
        // DateOne carries 14:00 and the file was written at 09:00 the same day, yet it passes,
        // because only whole days are compared.
        var search = new SearchData { Date = true, DateType = DateField.Modified, DateOne = new DateTime(2024, 3, 5, 14, 0, 0), DateTwo = new DateTime(2024, 3, 7) };
        // FileInfo keeps the values it has read, so Refresh makes CheckDate see the times just
        // set.
        file.Refresh();

        Assert.True(search.CheckDate(file));
        search.DateType = DateField.Accessed;
        // The file was last accessed on 9 March, after the 7 March end, so it fails. Moving the
        // end to 9 March lets it pass, so the last day counts in full.
        Assert.False(search.CheckDate(file));
        search.DateTwo = new DateTime(2024, 3, 9);
        Assert.True(search.CheckDate(file));
    }

    [Fact]
    public void HiddenAndSystemEntriesNeedTheirBoxes()
    {
        // A name that starts with a dot comes back with the Hidden attribute, as the next line
        // asserts.
        var hidden = File(".hidden", "x");
        var search = new SearchData();
        Assert.True((hidden.Attributes & FileAttributes.Hidden) != 0);

        Assert.False(search.CheckAttributes(hidden));
        search.HiddenFiles = true;
        Assert.True(search.CheckAttributes(hidden));
        Assert.True(search.CheckAttributes(File("plain", "x")));
    }

    [Fact]
    public void ContentsMatchAnyAllOrNoneOfThePatterns()
    {
        // both.txt holds "apple" twice and "pear" once, which gives the count of 3 under All.
        // one.txt gives 1 under Any.
        var both = File("both.txt", "apple and pear, apple");
        var one = File("one.txt", "apple only");
        var search = new SearchData { ContentsComplex = true, ContentPatterns = ["apple", "pear"] };
        // count is reset before each call, because CheckContents adds to it through ref.
        bool Check(ContentMatchType type, FileSystemInfo file, out int count, long maxSize = 0)
        {
            search.ContentMatchTp = type;
            count = 0;
            return search.CheckContents(file, new ProcessData(search), maxSize, ref count);
        }

        Assert.True(Check(ContentMatchType.Any, one, out var count));
        Assert.Equal(1, count);
        Assert.True(Check(ContentMatchType.All, both, out count));
        Assert.Equal(3, count);
        Assert.False(Check(ContentMatchType.All, one, out _));
        Assert.False(Check(ContentMatchType.None, one, out _));
        Assert.True(Check(ContentMatchType.None, File("neither.txt", "plum"), out _));
        // both.txt is 21 bytes, over the maxSize of 10, so it fails even though it matches. Calls
        // with a maxSize of 0 are not limited.
        Assert.False(Check(ContentMatchType.Any, both, out _, maxSize: 10));
        // A directory fails while there are patterns and passes once the list is empty.
        Assert.False(Check(ContentMatchType.Any, new DirectoryInfo(_folder), out _));
        search.ContentPatterns = [];
        Assert.True(Check(ContentMatchType.Any, new DirectoryInfo(_folder), out _));
    }

    [Fact]
    public void AnEmptyFileContainsNoneOfThePatterns()
    {
        // An empty file matches no pattern, so Any fails and None passes. count is not reset
        // between the two calls.
        var empty = File("empty.txt", "");
        var search = new SearchData { ContentsComplex = true, ContentPatterns = ["TODO"], ContentMatchTp = ContentMatchType.Any };
        var count = 0;

        Assert.False(search.CheckContents(empty, new ProcessData(search), 0, ref count));
        search.ContentMatchTp = ContentMatchType.None;
        Assert.True(search.CheckContents(empty, new ProcessData(search), 0, ref count));
    }
}

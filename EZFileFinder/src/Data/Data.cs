/*
 * Holds the saved application state: the active tab, search settings, last display layout,
 * results, accumulated message text and process statistics. It also has static helpers that turn a
 * size unit index and count into bytes or a display label. The constructor creates empty
 * sub-objects, so callers can use SearchData and the others without null checks. ResultMessages
 * starts as null so AppendMessage can tell that no text exists yet.
 */
using System.Collections.Generic;
using ResultsFiles.Data;

namespace EZFileFinder.Data
{ 
	/// <summary> Store the application data when saving. </summary>
	public class Data
	{
		public int ActiveTab { get; set; }

		public SearchData SearchData { get; set; }

		public LastDisplay LastDisplay { get; set; }

		public ResultsData Results { get; set; }

		public string ResultMessages { get; set; }

		public ProcessStats ProcessStats { get; set; }

		/// <summary>
		/// Unit index 0 to 3 means B, KB, MB or GB, and any other index falls back to bytes. The
		/// long multipliers keep the product from overflowing int; for example, sizeType 3 with
		/// size 5 gives 5368709120.
		/// </summary>
		public static long CalcSize(int sizeType, int size)
		{
			return sizeType switch
			{
				0 => size,
				1 => size * 1024L,
				2 => size * 1048576L,
				3 => size * 1073741824L,
				_ => size
			};
		}

		public static string GetNiceSize(int sizeType, int size)
		{
			return sizeType switch
			{
				0 => $"{size} B",
				1 => $"{size} KB",
				2 => $"{size} MB",
				3 => $"{size} GB",
				_ => $"{size} B"
			};
		}

		public Data()
		{
			SearchData = new SearchData();
			LastDisplay = new LastDisplay();
			Results = new ResultsData();
			ResultMessages = null;
			ProcessStats = new ProcessStats();
		}

		/// <summary>
		/// Get the search list for the given list panel.
		/// </summary>
		public List<string> GetList(SearchData.ListType eListType)
		{
			return eListType switch
			{
				SearchData.ListType.Folders => SearchData.FolderPaths,
				SearchData.ListType.Types => SearchData.FileTypePatterns,
				SearchData.ListType.Contents => SearchData.ContentPatterns,
				_ => null
			};
		}

		/// <summary> Set the panel height based upon the list type.</summary>
		public void SetPanelHeight(SearchData.ListType listType, int height)
		{
			switch (listType)
			{
				case SearchData.ListType.Folders:
					SearchData.FolderComplexLength = height;
					break;

				case SearchData.ListType.Types:
					SearchData.TypesComplexLength = height;
					break;

				case SearchData.ListType.Contents:
					SearchData.ContentsComplexLength = height;
					break;
			}
		}

		/// <summary>
		/// The newline goes only between messages, so the first message has no leading separator.
		/// </summary>
		public void AppendMessage(string message)
		{
			if (ResultMessages != null)
			{
				ResultMessages = ResultMessages + "\n" + message;
			}
			else
			{
				ResultMessages = message;
			}
		}
	}
}

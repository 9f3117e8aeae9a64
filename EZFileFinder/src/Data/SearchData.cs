/*
 * Holds the settings of one file search and turns them into the inputs and per-entry tests that a
 * search uses. Folders, file types and contents each have a simple form (one string) and a complex
 * form (a list), and a Complex flag picks which one the Build methods read. The Build methods
 * produce the folder queue, the file masks, the compiled regexes and the content match mode. The
 * Check methods then filter each entry by size, date, attributes, name mask and contents. Size and
 * date pass everything when their flag is off.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

using EZFileFinder.JobClasses;

using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;

namespace EZFileFinder.Data;
public class SearchData {
	public enum ListType {
		None,
		Folders,
		Contents,
		Types
	}

	public enum SizeUnit {
		Byte,
		KiloByte,
		MegaByte,
		GigaByte
	}

	public enum SizeComparison {
		LessThan,
		LessThanOrEqualTo,
		EqualTo,
		Between,
		GreaterThanOrEqualTo,
		GreaterThan
	}

	public enum DateField {
		Modified,
		Created,
		Accessed
	}

	public enum ContentMatchType {
		Any,
		All,
		None
	}

	/// <summary>
	/// The lists start empty, never null, so the Build methods can iterate them without null
	/// checks. The patterns start empty as the boxes that show them do, so putting them in the
	/// boxes is no change.
	/// </summary>
	public SearchData() {
		FolderPath = string.Empty;
		FileTypePattern = string.Empty;
		ContentPattern = string.Empty;
		FolderPaths = [];
		FileTypePatterns = [];
		ContentPatterns = [];
		DateOne = DateTime.Now;
		DateTwo = DateTime.Now;
		HiddenFiles = false;
		SystemFiles = false;
	}

	#region Folder Data
	/// <summary>
	/// When true, the Build and Check logic reads the list form of this group instead of the single
	/// string.
	/// </summary>
	public bool FolderComplex { get; set; }

	public int FolderComplexLength { get; set; }

	public string FolderPath { get; set; }

	public List<string> FolderPaths { get; set; }

	public bool IncludeSubfolders { get; set; }
	#endregion

	#region File Type Data
	public bool TypesComplex { get; set; }

	public int TypesComplexLength { get; set; }

	public string FileTypePattern { get; set; }

	public List<string> FileTypePatterns { get; set; }
	#endregion

	#region Containing Data
	public bool ContentsComplex { get; set; }

	public int ContentsComplexLength { get; set; }

	public string ContentPattern { get; set; }

	public ContentMatchType ContentMatchTp { get; set; }

	public List<string> ContentPatterns { get; set; }

	public bool UseRegex { get; set; }

	public bool CaseSensitive { get; set; }
	#endregion

	#region Additional Properties
	public bool AdditionalComplex { get; set; }

	#region Date
	public bool Date { get; set; }

	public DateField DateType { get; set; }

	public DateTime DateOne { get; set; }

	public DateTime DateTwo { get; set; }
	#endregion

	#region Size
	public bool Size { get; set; }

	public SizeComparison SizeType { get; set; }

	public SizeUnit SizeOneType { get; set; }

	public int SizeOne { get; set; }

	/// <summary>
	/// Recomputed on every read from the unit and count. The enum cast passes the unit's position,
	/// Byte as 0 up to GigaByte as 3.
	/// </summary>
	public long SizeOneReal => Data.CalcSize((int)SizeOneType, SizeOne);

	public SizeUnit SizeTwoType { get; set; }

	public int SizeTwo { get; set; }

	public long SizeTwoReal => Data.CalcSize((int)SizeTwoType, SizeTwo);

	#endregion

	#region File Attributes
	public bool HiddenFiles { get; set; }

	public bool SystemFiles { get; set; }

	#endregion

	#endregion

	public ContentMatchType BuildContentsType() {
		// With the simple form there is at most one pattern, so the mode is forced to Any.
		return ContentsComplex ? ContentMatchTp : ContentMatchType.Any;
	}

	public List<string> BuildFileMask() {
		List<string> masks = new();

		if (TypesComplex) {
			// The complex list is copied as is, blank entries included. A blank simple pattern
			// leaves the list empty, which CheckFileMask treats as matching every name.
			masks.AddRange(FileTypePatterns);
		}
		else {
			if (!string.IsNullOrWhiteSpace(FileTypePattern)) {
				masks.Add(FileTypePattern);
			}
		}

		return masks;
	}

	public List<Regex> BuildRegExp() {
		List<Regex> searchRegEx = [];
		// The regexes are compiled because each one runs against every file read.
		RegexOptions regexOption = RegexOptions.Compiled;
		if (!CaseSensitive) {
			regexOption = regexOption | RegexOptions.IgnoreCase; //case insensitive
		}

		if (ContentsComplex) {
			foreach (string pattern in ContentPatterns) {
				// Patterns are escaped unless UseRegex is set. A malformed raw pattern makes the
				// Regex constructor throw ArgumentException.
				Regex reg = new(ConvertToRegex(UseRegex, pattern), regexOption);
				searchRegEx.Add(reg);
			}
		}
		else {
			if (!string.IsNullOrWhiteSpace(ContentPattern)) {
				Regex reg = new(ConvertToRegex(UseRegex, ContentPattern), regexOption);
				searchRegEx.Add(reg);
			}
		}

		return searchRegEx;
	}

	public Queue<string> BuildDirsQueue() {
		Queue<string> searchDirs = new();

		// Blank entries are skipped in both forms, so the queue can come back empty.
		if (FolderComplex) {
			foreach (string dir in FolderPaths) {
				if (!string.IsNullOrWhiteSpace(dir)) {
					searchDirs.Enqueue(dir);
				}
			}
		}
		else {
			if (!string.IsNullOrWhiteSpace(FolderPath)) {
				searchDirs.Enqueue(FolderPath);
			}
		}

		return searchDirs;
	}

	public bool CheckSize(long length) {
		if (!Size) {
			return true;
		}

		// Between is inclusive at both ends and is the only case that uses SizeTwoReal. If
		// SizeOneReal exceeds SizeTwoReal, no length passes.
		return SizeType switch {
			SizeComparison.LessThan => length < SizeOneReal,
			SizeComparison.LessThanOrEqualTo => length <= SizeOneReal,
			SizeComparison.EqualTo => length == SizeOneReal,
			SizeComparison.Between => length >= SizeOneReal && length <= SizeTwoReal,
			SizeComparison.GreaterThanOrEqualTo => length >= SizeOneReal,
			SizeComparison.GreaterThan => length > SizeOneReal,
			_ => true
		};
	}

	public bool CheckDate(FileSystemInfo info) {
		if (!Date) {
			return true;
		}

		// Dropping the time makes the range whole days, inclusive. For example, with DateOne at 3
		// PM, a file written at 9 AM on that day still passes because both sides compare as
		// midnight.
		DateTime dateOne = DateOne.Date;
		DateTime dateTwo = DateTwo.Date;

		return DateType switch {
			DateField.Modified => info.LastWriteTime.Date >= dateOne && info.LastWriteTime.Date <= dateTwo,
			DateField.Created => info.CreationTime.Date >= dateOne && info.CreationTime.Date <= dateTwo,
			DateField.Accessed => info.LastAccessTime.Date >= dateOne && info.LastAccessTime.Date <= dateTwo,
			_ => true
		};
	}

	public bool CheckAttributes(FileSystemInfo info) {
		FileAttributes attrs = info.Attributes;

		// An entry that is both hidden and system needs both flags set to pass.
		if ((attrs & FileAttributes.Hidden) == FileAttributes.Hidden && !HiddenFiles) {
			return false;
		}
		if ((attrs & FileAttributes.System) == FileAttributes.System && !SystemFiles) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// A folder has no text to search, so it matches only when no content patterns are set. For
	/// files, once patterns exist, an empty file matches only None and one above maxFileSize never
	/// matches; a maxFileSize of 0 or less means no size limit.
	/// </summary>
	public bool CheckContents(FileSystemInfo info, ProcessData process, long maxFileSize, ref int matchCount) {
		if (info is DirectoryInfo) {
			// A folder has no text, so it passes only when there are no regexes.
			return process.SearchRegEx.Count == 0;
		}
		else {
			if (process.SearchRegEx.Count == 0) {
				return true;
			}
			else {
				FileInfo file = (FileInfo)info;
				// Example: with maxFileSize 1000, a 1500-byte file returns false even under None,
				// while an empty file returns true only under None.
				if (file.Length == 0 || (maxFileSize > 0 && file.Length > maxFileSize)) {
					return file.Length == 0 && process.SearchContentsType == ContentMatchType.None;
				}
				else {
					// The whole file is read into memory as text. I/O errors are not caught here
					// and reach the caller.
					string data = File.ReadAllText(file.FullName);

					bool isMatch = false;
					// if it's any, match any. if it's all, then match all. if none, then match none.
					foreach (Regex reg in process.SearchRegEx) {
						int cnt = reg.Matches(data).Count;
						if (cnt > 0) {
							matchCount += cnt;
							switch (process.SearchContentsType) {
								case ContentMatchType.Any:
									isMatch = true;
									break;
								case ContentMatchType.All:
									isMatch = true;
									break;
								case ContentMatchType.None:
									return false;
							}
						}
						else {
							switch (process.SearchContentsType) {
								case ContentMatchType.Any:
									break;
								case ContentMatchType.All:
									return false;
								case ContentMatchType.None:
									isMatch = true;
									break;
							}
						}
					}

					return isMatch;
				}
			}
		}
	}

	/// <summary>
	/// Compares a file's leaf name to a mask pattern.
	/// </summary>
	/// <param name="leafName">Leaf name of file</param>
	/// <param name="masks">Mask patterns</param>
	/// <returns>Whether or not the leaf name matches the mask pattern</returns>
	public bool CheckFileMask(string leafName, List<string> masks) {
		// No masks means no name filter.
		if (masks.Count == 0) {
			return true;
		}

		foreach (string mask in masks) {
			// Uses Visual Basic Like matching with Text comparison, so case is ignored. The
			// wildcards are ?, *, # and [ ] character lists.
			if (LikeOperator.LikeString(leafName, mask, CompareMethod.Text)) {
				return true;
			}
		}

		return false;
	}

	private static string ConvertToRegex(bool isRegex, string input) {
		if (isRegex) {
			return input;
		}

		// The backslash is escaped first so the backslashes added later are not doubled again. For
		// example, a.b* becomes a\.b\*.
		StringBuilder builder = new(input);
		builder
 .Replace("\\", "\\\\")
 .Replace("[", "\\[")
 .Replace("^", "\\^")
 .Replace("$", "\\$")
 .Replace(".", "\\.")
 .Replace("|", "\\|")
 .Replace("?", "\\?")
 .Replace("*", "\\*")
 .Replace("+", "\\+")
 .Replace("(", "\\(")
 .Replace(")", "\\)")
 .Replace("{", "\\{")
 .Replace("}", "\\}");
		return builder.ToString();

	}

}

using ResultsFiles.Data;

namespace EZFileFinder.Data
{
	/// <summary> Define the last results display settings. </summary>
	[System.Serializable]
	public class LastDisplay
	{
		/// <summary> Get or set the results splitter position. </summary>
		public int ResultsSplitterPos { get; set; } = 400;

		/// <summary>
		/// Enable result splitter horizontal orientation.
		/// </summary>
		public bool ResultsSplitterHorizontal { get; set; } = false;

		/// <summary> Enable contents headers. </summary>
		public bool ContentsHeaders { get; set; } = true;

		public enum TextType
		{
			None = 0,
			Found = 1,
			PlusOne = 2,
			PlusTwo = 3,
			PlusThree = 4,
			PlusFour = 5,
			PlusFive = 6,
			All = 99
		}

		/// <summary> Define the contents text type. </summary>
		public TextType ContentsTextType { get; set; } = TextType.Found;

		/// <summary> Get or set the display type.</summary>
		public ResultsDisplaySettings.DisplayType ContentsDisplayType { get; set; }


		/// <summary> Create a clone of this object.</summary>
		public LastDisplay Clone()
		{
			// Copies all five settings, including ContentsDisplayType.
			return new LastDisplay
			{
				ResultsSplitterPos = ResultsSplitterPos,
				ResultsSplitterHorizontal = ResultsSplitterHorizontal,
				ContentsHeaders = ContentsHeaders,
				ContentsDisplayType = ContentsDisplayType,
				ContentsTextType = ContentsTextType
			};
		}

		/// <summary> Reset all settings back to their initial values.</summary>
		public void Reset()
		{
			// These values match the property initialisers. Keep the two in step.
			ResultsSplitterPos = 400;
			ResultsSplitterHorizontal = false;
			ContentsHeaders = true;
			ContentsTextType = TextType.Found;
			ContentsDisplayType = ResultsDisplaySettings.DisplayType.ShortName;
		}
	}
}

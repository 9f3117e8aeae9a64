using System;

namespace EZFileFinder.Data
{
	/// <summary> A simple class holding match locations and lengths. </summary>
	public class FoundMatch : IComparable<FoundMatch>
	{
		/// <summary> Get the match location.</summary>
		public int Location { get; }

		/// <summary> Get the match length.</summary>
		public int Length { get; }

		/// <summary> Constructor. </summary>
		/// <param name="location">Match location.</param>
		/// <param name="length">Match length.</param>
		public FoundMatch(int location, int length)
		{
			Location = location;
			Length = length;
		}

		/// <summary> Compare this match to another match location. </summary>
		public int CompareTo(FoundMatch other)
		{
			if (other == null)
			{
				return 1;
			}

			var result = Location.CompareTo(other.Location);

			if (result == 0)
			{
				result = Length.CompareTo(other.Length);
			}

			return result;
		}
	}
}

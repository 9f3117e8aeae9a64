/*
 * Holds directory and item counters for a search, with helpers to copy them, reset them to zero,
 * or overwrite them from another instance.
 */
namespace EZFileFinder.Data
{
	public class ProcessStats
	{
		public int DirectoriesRead { get; set; }
		public int DirectoriesProcessed { get; set; }
		public int ItemsRead { get; set; }
		public int ItemsProcessed { get; set; }

		public ProcessStats Clone()
		{
			return new ProcessStats
			{
				DirectoriesRead = DirectoriesRead,
				DirectoriesProcessed = DirectoriesProcessed,
				ItemsRead = ItemsRead,
				ItemsProcessed = ItemsProcessed
			};
		}

		public void Clear()
		{
			DirectoriesRead = 0;
			DirectoriesProcessed = 0;
			ItemsRead = 0;
			ItemsProcessed = 0;
		}

		/// <summary>
		/// A null source leaves the current counters unchanged rather than clearing them.
		/// </summary>
		public void UpdateFromStats(ProcessStats? processStats)
		{
			if (processStats != null)
			{
				DirectoriesRead = processStats.DirectoriesRead;
				DirectoriesProcessed = processStats.DirectoriesProcessed;
				ItemsRead = processStats.ItemsRead;
				ItemsProcessed = processStats.ItemsProcessed;
			}
		}
	}
}

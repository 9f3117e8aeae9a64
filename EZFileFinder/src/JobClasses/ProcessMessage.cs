using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using ResultsFiles.Data;

using EZFileFinder.Data;

namespace EZFileFinder.JobClasses
{
	/// <summary> Define a job message. </summary>
	[SuppressMessage("ReSharper", "InconsistentNaming")]
	internal class ProcessMessage
	{
		/// <summary> A list of message types. </summary>
		[SuppressMessage("ReSharper", "InconsistentNaming")]
		public enum JobMessageType
		{
			None = 0,
			Started = 1,
			Error = 2,
			Found = 3,
			StatsUpdate = 4,
			/// <summary>
			/// A new message type must also be added to the switch in StoreMessage, or it reaches
			/// the default branch and asserts.
			/// </summary>
			Cancelled = 98,
			Finished = 99
		}

		public JobMessageType MessageType { get; set; }

		public string Message { get; set; } = null;

		public ResultFile ResultFile { get; set; } = null;

		public int MatchCount { get; set; } = 0;

		public ProcessStats ProcessStats { get; set; } = null;

		/// <summary>
		/// Started, Error, Cancelled and Finished return true. None, Found and StatsUpdate return
		/// false.
		/// </summary>
		public bool StoreMessage()
		{
			switch (MessageType)
			{
				case JobMessageType.None:
					return false;
				case JobMessageType.Started:
				case JobMessageType.Error:
				case JobMessageType.Cancelled:
				case JobMessageType.Finished:
					return true;
				case JobMessageType.Found:
				case JobMessageType.StatsUpdate:
					return false;
				default:
					// The assert fires only in debug builds. In release an unknown type returns
					// false.
					Debug.Assert(false, "ProcessMessage.StoreMessage: Unknown message type specified: " + MessageType);
					return false;
			}
		}

		/// <summary> Constructor for message types without statistics.</summary>
		/// <param name="messageType"> There is a list of valid message types (see above). </param>
		/// <param name="message"> Can be null - just used for the display</param>
		public ProcessMessage(JobMessageType messageType, string message)
		{
			MessageType = messageType;
			Message = message;
		}

		/// <summary> Constructor for message type: StatsUpdate</summary>
		/// <param name="messageType"> There is a list of valid message types (see above). </param>
		/// <param name="message"> Can be null - just used for the display</param>
		/// <param name="processStats"> The current process statistics.</param>
		public ProcessMessage(JobMessageType messageType, string message, ProcessStats processStats)
		{
			MessageType = messageType;
			Message = message;
			ProcessStats = processStats;
		}
	}
}

using System;
using System.Collections.Generic;
using System.Linq;

namespace CydeVex
{
	/// <summary>
	/// Keeps track of the progress of a conversion.
	/// 
	/// The conversion runs in a background thread, this is being used to report
	/// progress from that background thread a foreground thread that's keeping
	/// track of it.
	/// </summary>
	public class ConversionProgressState
	{
		/// <summary>
		/// Set when the conversion started or is still running, clear when
		/// it finishes or is stopped.
		/// </summary>
		public int state = 0;

		/// <summary>
		/// How much progress has been made.
		/// </summary>
		public int progress = 0;

		/// <summary>
		/// Error message if it exists which means something went wrong.
		/// </summary> 
		public string message = "";

		/// <summary>
		/// Built from the raw callback values; the message pointer is only read here, never freed,
		/// since this object did not allocate it.
		/// </summary>
		public ConversionProgressState(
			int state
			, int progress
			, IntPtr stringMessage
			)
		{
			// store them away.
			this.state = state;
			this.progress = progress;

			// if the pointer exists then marshall the value out
			IntPointer msgPtr = new IntPointer(stringMessage);
			List<string> stringList = new List<string>();

			// An IntPtr.Zero message leaves the list empty, so a null message from the callback
			// becomes a blank string rather than an error.
			msgPtr.MarshallFromWcharToStringList(stringList);

			// if we have a string, then take it, otherwise set it to blank
			this.message = stringList.Count > 0 
				? stringList.First()
				: "";
		}
	}
}

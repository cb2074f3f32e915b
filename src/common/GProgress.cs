/*
 * Declares the contract for a runnable, cancellable task that reports progress, a maximum value
 * and messages through three events.
 */
using System;

namespace SQLEndia.common
{
	#region イベント
	public delegate void ProgressEventHandler(int i);
	public delegate void MaxValueEventHandler(int i);
	public delegate void FormMessageEventHandler(string message);
	#endregion

	#region インパフェース
	public interface IProgress{
		void ProgressExecute();
		void ProgressCancel();
		event ProgressEventHandler ProgressEvent;
		event MaxValueEventHandler MaxValueEvent;
		event FormMessageEventHandler FormMessageEvent;
	}
	#endregion
}

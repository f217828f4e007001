using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using System.Threading.Tasks;
using Pegasus.Opera3SE;
using Pegasus.Opera3SE.IMS;
using Pegasus.Opera3SE.IMS.Messages;
using Pegasus.OperaClientDLL;
using Pegasus.OperaClientDLL.InternalMessaging;
using Pegasus.OperaClientDLL.Managed;

namespace Pegasus.OperaClientDLL.InternalMessaging
{
	/// <summary>
	/// Incoming messages are consumed by one background task; only ProgressMessage items are raised
	/// as events.
	/// </summary>
	internal static class RxQueue
	{
		// Receive queue
		//
		private static BlockingCollection<QueueItem> _queue;
		private static CancellationTokenSource _cancel;
		private static Task _dequeueTask;
		/// <summary>
		/// Set and cleared by the Dequeue task itself; Restart polls it to wait for the previous
		/// task to exit.
		/// </summary>
		private static bool _dequeueActive = false;

		/// <summary>
		/// Starts one second in the past so the first progress event is never suppressed.
		/// </summary>
		private static DateTime _lastEventAt = DateTime.Now.AddSeconds(-1);
		/// <summary>
		/// Minimum milliseconds between ongoing COM progress events; 0 means none are dropped.
		/// </summary>
		private static double _clientFloodPrevention = 0;

		public static bool RaiseMessages { get; set; }

		static RxQueue()
		{
			_queue = new BlockingCollection<QueueItem>();
		}


		//
		// Managed progress handler
		//
		public delegate void ManagedProgressHandler(ProgressEventArgs e);
		public static event ManagedProgressHandler ManagedProgressUpdated;

		internal static void SendProgess(ProgressEventArgs e)
		{
			// With no subscribers this does nothing.
			ManagedProgressUpdated?.Invoke(e);
		}


		//
		//  COM / VCL and dotnet/A2KG Progress Events
		//
		public delegate void UpdateProgressHandler(ProgressArgs e);
		public static event UpdateProgressHandler ProgressUpdated;

		internal static void SendProgess(ProgressArgs e)
		{
			ProgressUpdated?.Invoke(e);
		}

		/// <summary>
		/// Clears only the COM progress handlers; ManagedProgressUpdated subscribers stay attached.
		/// </summary>
		internal static void ResetEventHandlers()
		{
			ProgressUpdated = null;
		}

		public class ProgressArgs : EventArgs
		{
			public string CorrelationId { get; set; }
			public bool Ongoing { get; set; }
			public bool Success { get; set; }
			public bool Failed { get; set; }

			public string MessageText1 { get; set; }
			public string MessageText2 { get; set; }

			public int Bar1Max { get; set; }
			public int Bar1Current { get; set; }
			public int Bar2Max { get; set; }
			public int Bar2Current { get; set; }
		}

		private struct QueueItem
		{
			internal string CorrelationId { get; private set; }
			internal string GuaranteeId { get; private set; }
			internal MessageBase Message { get; private set; }

			public QueueItem(string correlationId, string guaranteeId, MessageBase message)
			{
				CorrelationId = correlationId;
				GuaranteeId = guaranteeId;
				Message = message;
			}
		}


		//
		//  Restart
		//
		internal static void Restart()
		{
			//
			// Cancel the dequeue
			//
			Cancel();

			//
			// Wait for the dequeue to cease
			//
			int count = 0;
			// Waits at most 20 x 100 ms = 2 s, then carries on even if the old task has not
			// exited.
			while (_dequeueActive && count++ < 20)
			{
				Debug.WriteLine($"Waiting for Dequeue to exit ({count})");
				Thread.Sleep(100);
			}

			//
			// Create a new queue, as we just closed the other one
			//
			Debug.WriteLine("Recreating queue");
			// The old queue had CompleteAdding called in Cancel and rejects further adds.
			_queue = new BlockingCollection<QueueItem>();

			//
			// Create a anew cancellation token, as we just cancelled the previous one
			//
			Debug.WriteLine("Recreating cancellation token");
			_cancel = new CancellationTokenSource();

			//
			// Restart the dequeue task
			//
			Debug.WriteLine("Restarting dequeue task");
			_dequeueTask = Task.Run(() => Dequeue(), _cancel.Token);
		}


		//
		//  Dequeueing thread
		//
		private static void Dequeue()
		{
			_dequeueActive = true;

			Debug.WriteLine("Dequeue started");

			QueueItem qi;
			while (!_cancel.Token.IsCancellationRequested)
			{
				try
				{
					// The one-second timeout lets the loop recheck cancellation when nothing
					// arrives.
					if (_queue.TryTake(out qi, 1000, _cancel.Token))
					{
						//
						// Process the response
						//
						if (!_cancel.Token.IsCancellationRequested && qi.CorrelationId != null && qi.Message != null)
						{
							Debug.WriteLine("Dequeue processing item");

							//
							// Raise the events, if there are any consumers
							//
							if ((RaiseMessages || MessagingManager.ClientIsManaged) && qi.Message.ShortType == "ProgressMessage")
							{
								Debug.WriteLine("Sending item after Dequeue");

								//
								// VCL / COM
								//
								if (MessagingManager.ClientIsCom)
								{
									var pm = qi.Message as Opera3SE.IMS.Messages.ProgressMessage;
									// Final messages always pass; ongoing ones within
									// _clientFloodPrevention ms of the last event are dropped.
									// With 250 ms, an update 100 ms after the previous one is
									// discarded.
									if (pm.Ongoing == false || (DateTime.Now - _lastEventAt).TotalMilliseconds >= _clientFloodPrevention)
									{
										_lastEventAt = DateTime.Now;
										SendProgess(new ProgressArgs()
										{
											CorrelationId = qi.CorrelationId,
											Failed = pm.Failed,
											Success = pm.Success,
											Ongoing = pm.Ongoing,

											MessageText1 = pm.MessageText1,
											MessageText2 = pm.MessageText2,

											Bar1Current = pm.Bar1Current,
											Bar1Max = pm.Bar1Max,
											Bar2Current = pm.Bar2Current,
											Bar2Max = pm.Bar2Max
										});
									}
									else
										Debug.WriteLine("Discarded item after Dequeue - Flood protection");
								}

								//
								// Dotnet
								//
								if (MessagingManager.ClientIsManaged)
								{
									// Managed clients get every progress message, with no flood
									// filter.
									ProgressEventArgs e = new ProgressEventArgs();
									e.CorrelationId = qi.CorrelationId;
									e.Message = qi.Message as Opera3SE.IMS.Messages.ProgressMessage;
									SendProgess(e);
								}
							}
							else
								Debug.WriteLine("Discarded item after Dequeue");
						}
					}
				}
				// Queue being processed was cancelled (was completed, cancellation token was cancelled, or default token was passed)
				catch (OperationCanceledException)
				{
					Debug.WriteLine("OCE in Dequeue - expected");
				}
				catch (Exception e)
				{
					Log.WriteError("Other exception in Dequeue", e);
				}
			}

			Debug.WriteLine("Dequeue exited");
			_dequeueActive = false;
		}

		/// <summary>
		/// Restart must have run first, since _cancel is null until then.
		/// </summary>
		public static void Enqueue(string cId, string gId, MessageBase msg)
		{
			// Items arriving between Cancel and Restart are dropped.
			if (!_cancel.Token.IsCancellationRequested)
			{
				Debug.WriteLine("Adding item");
				_queue.Add(new QueueItem(cId, gId, msg));
				Debug.WriteLine("Item added");
			}
		}


		//
		//  Cancel
		//
		public static void Cancel()
		{
			// Only if consumer has been started
			if (_cancel != null)
			{
				Debug.WriteLine("Cancelling");
				_cancel.Cancel(false);

				Thread.Sleep(10); // pause for 10ms to allow the Dequeue() task to detect the cancellation request

				try
				{
					Debug.WriteLine("Adding dummy item");
					// The default item has null fields, so Dequeue discards it if taken.
					_queue.Add(new QueueItem());
					_queue.CompleteAdding(); // terminate the queue's inner collection
				}
				// Queue being processed was cancelled (was completed, cancellation token was cancelled, or default token was passed)
				catch (OperationCanceledException)
				{
					Debug.WriteLine("OCE in Cancel - expected");
				}

				Thread.Sleep(10); // pause for 10ms to allow the Dequeue() task to exit
			}
		}
	}
}

// Stand-in for the Cake3 archive library's job queue (the real library is not available): one
// background thread runs the queued jobs one at a time, in order.
using System;
using System.Collections.Generic;
using System.Threading;

namespace Cake3.Queue
{
	public class CakdirThreadQueue
	{
		/// <summary>Raised when a job is queued or done, possibly on the worker thread.</summary>
		public EventHandler OnQueueChanged;

		readonly List<CakdirWorkItem> queue = new List<CakdirWorkItem>();
		Thread worker;

		public int Count { get { lock (queue) return queue.Count; } }

		/// <summary>A copy of the queue; the job being run is first.</summary>
		public List<CakdirWorkItem> Queue { get { lock (queue) return new List<CakdirWorkItem>(queue); } }

		public void Enqueue(CakdirWorkItem item)
		{
			lock (queue) {
				queue.Add(item);
				if (worker == null) {
					worker = new Thread(Work) { IsBackground = true, Name = "CakdirThreadQueue" };
					worker.Start();
				}
			}
			Changed();
		}

		void Changed()
		{
			EventHandler handler = OnQueueChanged;
			try {
				if (handler != null) handler(this, EventArgs.Empty);
			} catch (Exception) {
				// The host may be gone (e.g. its window disposed while exiting).
			}
		}

		void Work()
		{
			while (true) {
				CakdirWorkItem item;
				lock (queue) {
					if (queue.Count == 0) {
						worker = null;
						return;
					}
					item = queue[0];
				}
				try {
					item.Run();
				} catch (Exception ex) {
					// Only OnFinished's handlers can throw here; the queue goes on.
					if (item.Error == null) item.Error = ex;
				}
				lock (queue) queue.RemoveAt(0);
				Changed();
			}
		}
	}
}

/*
 * Samples two counters once a second on a background thread and turns their deltas into a rate
 * text and a one-off idle notice. Start stores E0's name for Index and launches Run, which feeds
 * E0's readings to Step until Stop sets the event, joins the thread and calls Reset.
 */
using System.Threading;

namespace A0 {
	public class C0 {
		public uint Index;
		public bool Pending;
		public string Notice;
		public string Text;
		private Thread thread;
		private ManualResetEvent stop = new ManualResetEvent(false);
		private string name;
		private bool read;
		private uint lastRecv;
		private uint lastXmit;
		private int idle;

		public void Reset() {
			Text = "DIOD v0.35b";
			Pending = false;
		}

		public void Start() {
			if (thread != null) {
				return;
			}
			name = E0.GetNetInterfaceName(Index);
			read = false;
			idle = 0;
			stop.Reset();
			thread = new Thread(new ThreadStart(Run));
			thread.IsBackground = true;
			thread.Start();
		}

		public void Stop() {
			if (thread == null) {
				return;
			}
			stop.Set();
			thread.Join();
			thread = null;
			Reset();
		}

		private void Run() {
			do {
				E0.UpdateNetInterfaceInfo(Index);
				Step(E0.GetNetInterfaceRecv(), E0.GetNetInterfaceXmit());
			} while (!stop.WaitOne(1000));
		}

		// Unsigned differences stay right when a counter wraps.
		public void Step(uint recv, uint xmit) {
			// The first sample after Start only sets the baseline, so rates appear from the second
			// sample on.
			if (read) {
				uint inRate = recv - lastRecv;
				uint outRate = xmit - lastXmit;
				string text = name + ": odb. " + inRate + " B/s, wys. " + outRate + " B/s";
				Text = text.Length > 63 ? text.Substring(0, 63) : text;
				if ((ulong)inRate + outRate >= 1024) {
					idle = 0;
				} else if (++idle == 60) {
					Notice = "Od 60 sekund przez " + name + " plynie mniej niz 1 KB/s";
					Pending = true;
				}
			}
			lastRecv = recv;
			lastXmit = xmit;
			read = true;
		}
	}
}

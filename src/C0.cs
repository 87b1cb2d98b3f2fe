using System.Threading;

namespace A0 {
	public class C0 {
		public uint N2;
		public bool T2;
		public string U2;
		public string V2;
		private Thread thread;
		private ManualResetEvent stop = new ManualResetEvent(false);
		private string name;
		private bool read;
		private uint lastRecv;
		private uint lastXmit;
		private int idle;

		public void I2() {
			V2 = "DIOD v0.35b";
			T2 = false;
		}

		public void A2() {
			if (thread != null) {
				return;
			}
			name = E0.GetNetInterfaceName(N2);
			read = false;
			idle = 0;
			stop.Reset();
			thread = new Thread(new ThreadStart(Run));
			thread.IsBackground = true;
			thread.Start();
		}

		public void B2() {
			if (thread == null) {
				return;
			}
			stop.Set();
			thread.Join();
			thread = null;
			I2();
		}

		private void Run() {
			do {
				E0.UpdateNetInterfaceInfo(N2);
				R2(E0.GetNetInterfaceRecv(), E0.GetNetInterfaceXmit());
			} while (!stop.WaitOne(1000));
		}

		// Unsigned differences stay right when a counter wraps.
		public void R2(uint recv, uint xmit) {
			if (read) {
				uint inRate = recv - lastRecv;
				uint outRate = xmit - lastXmit;
				string text = name + ": odb. " + inRate + " B/s, wys. " + outRate + " B/s";
				V2 = text.Length > 63 ? text.Substring(0, 63) : text;
				if ((ulong)inRate + outRate >= 1024) {
					idle = 0;
				} else if (++idle == 60) {
					U2 = "Od 60 sekund przez " + name + " plynie mniej niz 1 KB/s";
					T2 = true;
				}
			}
			lastRecv = recv;
			lastXmit = xmit;
			read = true;
		}
	}
}

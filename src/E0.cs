/*
 * Declares the native functions from re.dll that count network interfaces, return an interface
 * name, refresh an interface's data and read received and transmitted counters.
 */
using System.Runtime.InteropServices;

namespace A0 {
	public class E0 {
		[DllImport("re.dll")]
		public static extern uint EnumNetInterfaces();

		[DllImport("re.dll")]
		public static extern string GetNetInterfaceName(uint interfNum);

		[DllImport("re.dll")]
		public static extern void UpdateNetInterfaceInfo(uint interfNum);

		[DllImport("re.dll")]
		public static extern uint GetNetInterfaceRecv();

		[DllImport("re.dll")]
		public static extern uint GetNetInterfaceXmit();
	}
}

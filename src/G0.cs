/*
 * Returns true when any enumerated interface name contains PPP, ignoring letter case.
 */
namespace A0 {
	public class G0 {
		public static bool DetectConnection() {
			uint count = E0.EnumNetInterfaces();
			for (uint i = 0; i < count; i++) {
				if (E0.GetNetInterfaceName(i).ToUpper().Contains("PPP")) {
					return true;
				}
			}
			return false;
		}
	}
}

namespace A0 {
	public class G0 {
		public static bool DetectConnection() {
			for (uint i = 0; i < E0.EnumNetInterfaces(); i++) {
				if (E0.GetNetInterfaceName(i).ToUpper().Contains("PPP")) {
					return true;
				}
			}
			return false;
		}
	}
}

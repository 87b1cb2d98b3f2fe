using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace A0 {
	public class F0 : System.Windows.Forms.Form {
		public C0 A5;
		public uint B5;
		public CheckBox X5 = new CheckBox();
		private ListBox interfaceList = new ListBox();
		private Button okButton = new Button();
		private uint saved;

		public F0() {
			interfaceList.SetBounds(8, 8, 232, 95);
			X5.SetBounds(8, 108, 232, 20);
			X5.Text = "Monitoruj od startu programu";
			okButton.SetBounds(165, 134, 75, 23);
			okButton.Text = "OK";
			okButton.Click += new System.EventHandler(OkClick);
			Controls.AddRange(new Control[] {interfaceList, X5, okButton});
			ClientSize = new System.Drawing.Size(248, 165);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "Opcje";
		}

		public void G5() {
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("A0")) {
				saved = Convert.ToUInt32(key.GetValue("N2", 0));
				X5.Checked = Convert.ToInt32(key.GetValue("X5", 0)) == 1;
			}
		}

		public void F5() {
			interfaceList.Items.Clear();
			for (uint i = 0; i < B5; i++) {
				interfaceList.Items.Add(E0.GetNetInterfaceName(i));
			}
			interfaceList.SelectedIndex = saved < B5 ? (int)saved : 0;
			A5.Index = (uint)interfaceList.SelectedIndex;
		}

		private void OkClick(object sender, System.EventArgs e) {
			A5.Index = (uint)interfaceList.SelectedIndex;
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("A0")) {
				key.SetValue("N2", (int)A5.Index);
				key.SetValue("X5", X5.Checked ? 1 : 0);
			}
			DialogResult = DialogResult.OK;
		}
	}
}

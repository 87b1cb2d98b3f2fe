using System;
using System.Drawing;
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
			this.interfaceList.SetBounds(8, 8, 232, 95);
			this.X5.SetBounds(8, 108, 232, 20);
			this.X5.Text = "Monitoruj od startu programu";
			this.okButton.SetBounds(165, 134, 75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.OkClick);
			this.Controls.AddRange(new Control[] {this.interfaceList, this.X5, this.okButton});
			this.ClientSize = new System.Drawing.Size(248, 165);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "Opcje";
		}

		private RegistryKey Key() {
			return Registry.CurrentUser.CreateSubKey("A0");
		}

		public void G5() {
			using (RegistryKey key = Key()) {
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
			A5.N2 = (uint)interfaceList.SelectedIndex;
		}

		private void OkClick(object sender, System.EventArgs e) {
			A5.N2 = (uint)interfaceList.SelectedIndex;
			using (RegistryKey key = Key()) {
				key.SetValue("N2", (int)A5.N2);
				key.SetValue("X5", X5.Checked ? 1 : 0);
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}

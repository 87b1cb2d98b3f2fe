/*
 * An options dialog that lists Count names from E0 and preselects the index kept in the current
 * user's A0 registry key. On OK it stores the chosen index and the auto-start flag there and hands
 * the index to Monitor. Monitor and Count must be set before Fill, and LoadSettings must run first
 * or Fill selects 0.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace A0 {
	public class F0 : System.Windows.Forms.Form {
		public C0 Monitor;
		public uint Count;
		public CheckBox AutoStart = new CheckBox();
		private ListBox interfaceList = new ListBox();
		private Button okButton = new Button();
		private uint saved;

		public F0() {
			interfaceList.SetBounds(8, 8, 232, 95);
			AutoStart.SetBounds(8, 108, 232, 20);
			AutoStart.Text = "Monitoruj od startu programu";
			okButton.SetBounds(165, 134, 75, 23);
			okButton.Text = "OK";
			okButton.Click += new System.EventHandler(OkClick);
			Controls.AddRange(new Control[] {interfaceList, AutoStart, okButton});
			ClientSize = new System.Drawing.Size(248, 165);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "Opcje";
		}

		public void LoadSettings() {
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("A0")) {
				// Missing values read as 0.
				saved = Convert.ToUInt32(key.GetValue("N2", 0));
				AutoStart.Checked = Convert.ToInt32(key.GetValue("X5", 0)) == 1;
			}
		}

		public void Fill() {
			interfaceList.Items.Clear();
			for (uint i = 0; i < Count; i++) {
				interfaceList.Items.Add(E0.GetNetInterfaceName(i));
			}
			// A stale saved index, such as 99 with three entries, falls back to the first entry.
			interfaceList.SelectedIndex = saved < Count ? (int)saved : 0;
			Monitor.Index = (uint)interfaceList.SelectedIndex;
		}

		private void OkClick(object sender, System.EventArgs e) {
			Monitor.Index = (uint)interfaceList.SelectedIndex;
			using (RegistryKey key = Registry.CurrentUser.CreateSubKey("A0")) {
				// The cast to int makes the value a registry DWORD.
				key.SetValue("N2", (int)Monitor.Index);
				key.SetValue("X5", AutoStart.Checked ? 1 : 0);
			}
			DialogResult = DialogResult.OK;
		}
	}
}

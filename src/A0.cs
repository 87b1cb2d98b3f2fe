/*
 * A fixed-size about dialog with a two-line label and an OK button, whose DialogResult ends a
 * modal ShowDialog call without a click handler.
 */
using System.Windows.Forms;

namespace A0 {
	public class A0 : System.Windows.Forms.Form {
		public A0() {
			Label info = new Label();
			Button okButton = new Button();
			info.SetBounds(8, 8, 240, 40);
			info.Text = "DIOD v0.35b\nMonitor transferu interfejsu sieciowego";
			okButton.SetBounds(90, 56, 75, 23);
			okButton.Text = "OK";
			okButton.DialogResult = DialogResult.OK;
			Controls.AddRange(new Control[] {info, okButton});
			ClientSize = new System.Drawing.Size(256, 88);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "O programie";
		}
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace A0 {
	public class B0 : System.Windows.Forms.Form {
		public Label C1 = new Label();
		private Button okButton = new Button();

		public B0() {
			this.C1.SetBounds(8, 8, 280, 40);
			this.okButton.SetBounds(110, 56, 75, 23);
			this.okButton.Text = "OK";
			this.okButton.Click += new System.EventHandler(this.OkClick);
			this.Controls.AddRange(new Control[] {this.C1, this.okButton});
			this.ClientSize = new System.Drawing.Size(296, 88);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Text = "DIOD";
		}

		private void OkClick(object sender, System.EventArgs e) {
			this.Hide();
		}

		// D0 shows this one instance again at the next event, so X hides it instead of disposing.
		protected override void OnClosing(CancelEventArgs e) {
			e.Cancel = true;
			this.Hide();
		}
	}
}

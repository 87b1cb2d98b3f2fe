using System.ComponentModel;
using System.Windows.Forms;

namespace A0 {
	public class B0 : System.Windows.Forms.Form {
		public Label Message = new Label();
		private Button okButton = new Button();

		public B0() {
			Message.SetBounds(8, 8, 280, 40);
			okButton.SetBounds(110, 56, 75, 23);
			okButton.Text = "OK";
			okButton.Click += delegate { Hide(); };
			Controls.AddRange(new Control[] {Message, okButton});
			ClientSize = new System.Drawing.Size(296, 88);
			FormBorderStyle = FormBorderStyle.FixedSingle;
			Text = "DIOD";
		}

		// D0 shows this form again at the next event, so X only hides it.
		protected override void OnClosing(CancelEventArgs e) {
			e.Cancel = true;
			Hide();
		}
	}
}

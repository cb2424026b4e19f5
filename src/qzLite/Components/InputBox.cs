/*
 * Builds a new modal form on each call and lays it out by hand. The form is disposed by the using
 * block once Show returns.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace qzLite.Components
{
	/// <summary>
	/// A small prompt for one line of text.
	/// </summary>
	public static class InputBox
	{
		/// <summary>The text entered, or null when cancelled.</summary>
		public static string Show(string prompt, string title, string defaultValue)
		{
			using (Form form = new Form()) {
				Label label = new Label();
				TextBox text = new TextBox();
				Button ok = new Button();
				Button cancel = new Button();
				label.Text = prompt;
				label.SetBounds(9, 10, 372, 20);
				text.Text = defaultValue;
				text.SetBounds(12, 32, 372, 20);
				ok.Text = Translator._("OK");
				// A button's DialogResult closes the modal form on click, with no handler.
				// AcceptButton and CancelButton below map Enter and Escape to the same buttons.
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(228, 64, 75, 23);
				cancel.Text = Translator._("Cancel");
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(309, 64, 75, 23);
				form.Text = title;
				form.ClientSize = new Size(396, 97);
				form.Controls.AddRange(new Control[] { label, text, ok, cancel });
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.StartPosition = FormStartPosition.CenterScreen;
				form.MinimizeBox = false;
				form.MaximizeBox = false;
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				// The text is read before the form is disposed. OK with an empty box returns "",
				// not null, so callers check for both.
				return form.ShowDialog() == DialogResult.OK ? text.Text : null;
			}
		}
	}
}

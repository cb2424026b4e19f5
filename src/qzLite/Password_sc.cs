/*
 * Shows a modal dialog that asks for a password and returns the typed text, or null when
 * cancelled. The static ShowDialog builds the form, shows it, reads the password box and then
 * disposes the form. With confirm, a second box is shown, and the OK handler keeps the dialog open
 * until both boxes match.
 */
using System;
using System.Windows.Forms;
using Cake3;
using qzLite.Components;
namespace qzLite
{
	/// <summary>
	/// Asks for the password of an archive (or of one file in it).
	/// </summary>
	public class Password_sc : Form
	{
		private System.Windows.Forms.Label lblMessage;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.TextBox tbPassword;
		private System.Windows.Forms.Label lblConfirm;
		private System.Windows.Forms.TextBox tbConfirm;
		private System.Windows.Forms.Button bOk;
		private System.Windows.Forms.Button bCancel;
		
		private bool confirm;
		
		/// <summary>
		/// The password entered, or null on Cancel. With confirm the password must be typed twice.
		/// </summary>
		public static string ShowDialog(string archiveName, string fileName, bool confirm)
		{
			using (Password_sc dlg = new Password_sc(archiveName, fileName, confirm))
			{
				// The text is read inside the using block, before Dispose releases the controls.
				if (dlg.ShowDialog() == DialogResult.OK) return dlg.tbPassword.Text;
				return null;
			}
		}
		
		public Password_sc(string archiveName, string fileName, bool confirm)
		{
			InitializeComponent();
			this.confirm = confirm;
			this.lblConfirm.Visible = confirm;
			this.tbConfirm.Visible = confirm;
			
			qzUtils.AdjustFontSize(this);
			
			if (Translator.inifile != null)
			{
				Translator.TranslateForm(this);
			}
			
			// Only the part after the last slash is shown, so "C:\a\b.zip" gives "b.zip".
			string message = String.Format(Translator._("A password is needed for {0}"), Utils.ExtractFileName(archiveName));
			if (fileName != "")
			{
				message += "\r\n" + String.Format(Translator._("File: {0}"), fileName);
			}
			this.lblMessage.Text = message;
		}
		
		void BOkClick(object sender, EventArgs e)
		{
			// On a mismatch DialogResult stays unset, so the dialog stays open for another try.
			if (this.confirm && this.tbPassword.Text != this.tbConfirm.Text)
			{
				MessageBox.Show(this, Translator._("The passwords do not match."), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			// bOk has no DialogResult of its own, so only this line closes the dialog with OK, and
			// only after the check above.
			this.DialogResult = DialogResult.OK;
		}
		
		#region InitializeComponent
		private void InitializeComponent()
		{
			this.lblMessage = new System.Windows.Forms.Label();
			this.lblPassword = new System.Windows.Forms.Label();
			this.tbPassword = new System.Windows.Forms.TextBox();
			this.lblConfirm = new System.Windows.Forms.Label();
			this.tbConfirm = new System.Windows.Forms.TextBox();
			this.bOk = new System.Windows.Forms.Button();
			this.bCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// lblMessage
			// 
			this.lblMessage.Location = new System.Drawing.Point(12, 9);
			this.lblMessage.Name = "lblMessage";
			this.lblMessage.Size = new System.Drawing.Size(336, 40);
			this.lblMessage.TabIndex = 0;
			// 
			// lblPassword
			// 
			this.lblPassword.Location = new System.Drawing.Point(12, 55);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(90, 20);
			this.lblPassword.TabIndex = 1;
			this.lblPassword.Text = "Password";
			// 
			// tbPassword
			// 
			this.tbPassword.Location = new System.Drawing.Point(108, 52);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.Size = new System.Drawing.Size(240, 20);
			this.tbPassword.TabIndex = 2;
			this.tbPassword.UseSystemPasswordChar = true;
			// 
			// lblConfirm
			// 
			this.lblConfirm.Location = new System.Drawing.Point(12, 83);
			this.lblConfirm.Name = "lblConfirm";
			this.lblConfirm.Size = new System.Drawing.Size(90, 20);
			this.lblConfirm.TabIndex = 3;
			this.lblConfirm.Text = "Confirm";
			// 
			// tbConfirm
			// 
			this.tbConfirm.Location = new System.Drawing.Point(108, 80);
			this.tbConfirm.Name = "tbConfirm";
			this.tbConfirm.Size = new System.Drawing.Size(240, 20);
			this.tbConfirm.TabIndex = 4;
			this.tbConfirm.UseSystemPasswordChar = true;
			// 
			// bOk
			// 
			this.bOk.Location = new System.Drawing.Point(192, 112);
			this.bOk.Name = "bOk";
			this.bOk.Size = new System.Drawing.Size(75, 23);
			this.bOk.TabIndex = 5;
			this.bOk.Text = "OK";
			this.bOk.UseVisualStyleBackColor = true;
			this.bOk.Click += new System.EventHandler(this.BOkClick);
			// 
			// bCancel
			// 
			this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.bCancel.Location = new System.Drawing.Point(273, 112);
			this.bCancel.Name = "bCancel";
			this.bCancel.Size = new System.Drawing.Size(75, 23);
			this.bCancel.TabIndex = 6;
			this.bCancel.Text = "Cancel";
			this.bCancel.UseVisualStyleBackColor = true;
			// 
			// Password_sc
			// 
			this.AcceptButton = this.bOk;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.bCancel;
			this.ClientSize = new System.Drawing.Size(360, 147);
			this.Controls.Add(this.lblMessage);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.tbPassword);
			this.Controls.Add(this.lblConfirm);
			this.Controls.Add(this.tbConfirm);
			this.Controls.Add(this.bOk);
			this.Controls.Add(this.bCancel);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Password_sc";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Password";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace PickersDemo {
	/// <summary>
	/// Shows the current skin name; a click drops down a SkinUI in a borderless holder form.
	/// The holder closes on Deactivate, and, as Mono without a window manager never activates
	/// it, also on a mouse click outside it, seen through a message filter while it is open.
	/// </summary>
	public class SkinPicker : System.Windows.Forms.UserControl, IMessageFilter {
		private IContainer components;
		// the skin name shown.
		private string value = "";
		// the open drop-down holder, null while closed.
		private Form holder;

		public event EventHandler ValueChanged;

		public string Value {
			get {
				return this.value;
			}
			set {
				if (value == this.value) return;
				this.value = value;
				Invalidate();
				EventHandler eh = ValueChanged;
				if (eh != null) eh(this, EventArgs.Empty);
			}
		}

		public SkinPicker() {
			InitializeComponent();
			SetStyle(ControlStyles.ResizeRedraw, true);
		}

		protected override void OnPaint(PaintEventArgs e) {
			base.OnPaint(e);
			Rectangle button = new Rectangle(ClientSize.Width - 17, 0, 17, ClientSize.Height);
			Rectangle text = new Rectangle(2, 0, button.Left - 2, ClientSize.Height);
			TextRenderer.DrawText(e.Graphics, value, Font, text, ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
			ControlPaint.DrawComboButton(e.Graphics, button, ButtonState.Normal);
		}

		private void SkinPickerClick(object sender, EventArgs e) {
			if (holder != null) {
				CloseHolder();
				return;
			}

			SkinUI ui = new SkinUI();
			ui.Dock = DockStyle.Fill;
			((Pickers.IDropDownUI)ui).SetSelectedValue(Value);
			ui.CloseDropDownHolder += new EventHandler(UICloseDropDownHolder);

			holder = new Form();
			holder.FormBorderStyle = FormBorderStyle.None;
			holder.ShowInTaskbar = false;
			holder.StartPosition = FormStartPosition.Manual;
			holder.TopMost = true;
			holder.Size = new Size(320, 224);
			holder.Location = PointToScreen(new Point(0, Height));
			holder.Controls.Add(ui);
			holder.Deactivate += new EventHandler(HolderDeactivate);
			holder.FormClosed += new FormClosedEventHandler(HolderFormClosed);
			Application.AddMessageFilter(this);
			holder.Show(FindForm());
		}

		// WM_LBUTTONDOWN, WM_RBUTTONDOWN and WM_NCLBUTTONDOWN outside the holder; the picker's own
		// click toggles it in SkinPickerClick.
		public bool PreFilterMessage(ref Message m) {
			if (m.Msg == 0x201 || m.Msg == 0x204 || m.Msg == 0xA1) {
				Control c = Control.FromHandle(m.HWnd);
				if (c == null || (c != this && c.FindForm() != holder)) CloseHolder();
			}
			return false;
		}

		private void UICloseDropDownHolder(object sender, EventArgs e) {
			Value = (string)((Pickers.IDropDownUI)sender).GetSelectedValue();
			CloseHolder();
		}

		private void HolderDeactivate(object sender, EventArgs e) {
			CloseHolder();
		}

		// Disposes after the current event, as the SkinUI list is still in its own handler; Close
		// would do nothing while another form (Settings, shown modal) is the active one.
		private void CloseHolder() {
			Form f = holder;
			if (f == null) return;
			Application.RemoveMessageFilter(this);
			holder = null;
			f.BeginInvoke(new MethodInvoker(f.Dispose));
		}

		// The drop-down goes with the form that holds the picker: closing Settings destroys its
		// handles.
		private void SkinPickerHandleDestroyed(object sender, EventArgs e) {
			CloseHolder();
		}

		private void HolderFormClosed(object sender, FormClosedEventArgs e) {
			Application.RemoveMessageFilter(this);
			holder = null;
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// SkinPicker
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Name = "SkinPicker";
			this.Size = new Size(155, 22);
			this.Click += new EventHandler(this.SkinPickerClick);
			this.HandleDestroyed += new EventHandler(this.SkinPickerHandleDestroyed);
			this.ResumeLayout(false);
		}
	}
}

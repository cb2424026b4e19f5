using System;
using System.Drawing;
using System.Windows.Forms;
namespace qzLite
{
	/// <summary>
	/// While Enabled, a form moved within SnapDistance pixels of an edge of its screen's working
	/// area snaps to that edge.
	/// </summary>
	public class StickyWindow
	{
		private const int SnapDistance = 10;
		private Form form;
		private bool enabled;
		
		public StickyWindow(Form form)
		{
			this.form = form;
			this.form.Move += new EventHandler(this.FormMove);
		}
		
		public bool Enabled
		{
			get { return this.enabled; }
			set { this.enabled = value; }
		}
		
		void FormMove(object sender, EventArgs e)
		{
			if (!this.enabled || this.form.WindowState != FormWindowState.Normal) return;
			Rectangle area = Screen.FromControl(this.form).WorkingArea;
			Rectangle r = this.form.Bounds;
			int x = r.X;
			int y = r.Y;
			if (Math.Abs(r.Left - area.Left) <= SnapDistance) x = area.Left;
			else if (Math.Abs(r.Right - area.Right) <= SnapDistance) x = area.Right - r.Width;
			if (Math.Abs(r.Top - area.Top) <= SnapDistance) y = area.Top;
			else if (Math.Abs(r.Bottom - area.Bottom) <= SnapDistance) y = area.Bottom - r.Height;
			if (x != r.X || y != r.Y) this.form.Location = new Point(x, y);
		}
	}
}

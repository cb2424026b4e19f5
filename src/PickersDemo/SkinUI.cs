/*
 * Shows a list of file paths as owner-drawn tiles in a ListView, each with a thumbnail or the
 * shell icon for its extension, and passes the picked name back through Pickers.IDropDownUI. On
 * load it sets the tile size and fills FileList from the Skins folder under the program path.
 * Setting FileList or ThumbnailSize rebuilds the items through ResetFileList. Drawing caches
 * bitmaps in imageT, which ThumbnailSize clears and Dispose frees. Picking an item stores its bare
 * name and raises CloseDropDownHolder.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using Cake3;

namespace PickersDemo {
	public class SkinUI : System.Windows.Forms.UserControl, Pickers.IDropDownUI {
		private List<string> flist;
		private Size thumbnailSize;
		private int thumbnailDescHeight;
		/// <summary>
		/// Drawing cache: image files are keyed by full path, other files by extension, so one icon
		/// serves every file of that type.
		/// </summary>
		private Hashtable imageT;
		private IContainer components;
		private ListView listView;

		/// <summary>
		/// A source smaller than the target in both dimensions is centred unscaled, and any other
		/// source is stretched to fill. For example, a 20x10 bitmap in a 100x32 target is drawn at
		/// (40,11).
		/// </summary>
		private Bitmap ResizeBitmap(Bitmap b, int nWidth, int nHeight) {
			Bitmap result = new Bitmap(nWidth, nHeight);
			using (Graphics g = Graphics.FromImage(result)) {
				if (b.Width < nWidth && b.Height < nHeight) {
					g.DrawImage(b, (nWidth - b.Width) / 2, (nHeight - b.Height) / 2, b.Width, b.Height);
				} else {
					g.DrawImage(b, 0, 0, nWidth, nHeight);
				}
			}
			return result;
		}

		private String ImageInfo(String filename, Image img) {
			Encoding enc = Encoding.UTF8;

			String result = "";
			//Name
			result += "Name: " + Utils.ExtractFileName(filename) + "\r\n";
			//Size
			result += String.Format("Size: {0} x {1} \r\n", img.Width, img.Height);

			// Ids are matched as lowercase hex text, and values are decoded as UTF-8 with padding
			// NULs trimmed. The final Trim drops the trailing line break.
			foreach (PropertyItem p in img.PropertyItems) {
				switch (p.Id.ToString("x")) {
				case "10f":
					result += "Brand: " + (enc.GetString(p.Value)).Trim('\0') + "\r\n";
					break;
				case "110":
					result += "Model: " + (enc.GetString(p.Value)).Trim('\0') + "\r\n";
					break;
				case "9004":
					result += "Date: " + (enc.GetString(p.Value)).Trim('\0') + "\r\n";
					break;
				}
			}

			return result.Trim('\r', '\n');
		}

		public event EventHandler CloseDropDownHolder;
		// Image Size
		public Size ThumbnailSize {
			get {
				return this.thumbnailSize;
			}
			set {
				this.thumbnailSize = value;
				// Thumbnails of the old size are dropped, to be made again at the new one.
				if (imageT != null) {
					foreach (Image i in imageT.Values) i.Dispose();
					imageT.Clear();
				}
				// A 2-pixel margin is added on each side, and the tile is at least 75x20.
				// thumbnailDescHeight is never assigned here, so it stays 0. For example, a width
				// of 300 gives a 280x32 thumbnail and a 284x36 tile.
				listView.TileSize = new Size(Math.Max(75, value.Width + 4), Math.Max(20, value.Height + 4 + thumbnailDescHeight));
				ResetFileList();
			}
		}

		// the filename list.
		public List<string> FileList {
			get {
				return this.flist;
			}
			set {
				this.flist = value;
				ResetFileList();
			}
		}

		// image file ext.
		private String thumbnailExt = ".bmp .jpg .png .gif .ico";
		// selected index - exclude root path
		private string selectedValue = "";


		public SkinUI() {
			InitializeComponent();

			flist = new List<string>();
			imageT = new Hashtable();
		}

		private void ResetFileList() {
			listView.BeginUpdate();
			try {
				listView.Items.Clear();

				// With a null list the view is left empty.
				if (flist == null) return;

				foreach (string f in flist) {
					ListViewItem li = new ListViewItem(f);
					// An item is reselected only when its full text equals selectedValue.
					if (f == selectedValue) li.Selected = true;
					listView.Items.Add(li);
				}
			} finally {
				listView.EndUpdate();
			}
		}

		private void RaiseCloseDropDown() {
			EventHandler eh = CloseDropDownHolder;
			if (eh != null) eh(this, EventArgs.Empty);
		}

		// querying the value from the dropdown-UI object.
		object Pickers.IDropDownUI.GetSelectedValue() {
			return selectedValue;
		}

		// applying the selection to the dropdown-UI object.
		void Pickers.IDropDownUI.SetSelectedValue(object value) {
			// Any non-string value throws InvalidCastException, while null is accepted.
			selectedValue = (string)value;
			SetSelectedValueCore(value);
		}

		private void SetSelectedValueCore(object value) {
			selectedValue = (string)value;
		}

		void ListViewDrawItem(object sender, DrawListViewItemEventArgs e) {
			lock (imageT) {
				//frame around... for ex
				e.Graphics.DrawRectangle(Pens.Black, e.Bounds);
				if ((e.State & ListViewItemStates.Selected) != 0)
					e.Graphics.FillRectangle(SystemBrushes.ActiveCaption, e.Bounds);

				String fn = e.Item.Text;
				String ext = Utils.ExtractFileExt(fn).ToLower();
				String name = Utils.RemoveFileExt(Utils.ExtractFileName(fn));

				try {
					//image
					if (thumbnailExt.IndexOf(ext) == -1) {
						if (!imageT.ContainsKey(ext)) imageT.Add(ext, Utils.GetLargeFileIcon("abc" + ext).ToBitmap());
					} else {
						if (!imageT.ContainsKey(fn)) {
							using (Bitmap img = new Bitmap(fn)) {
							// The product and division are done in integers before the float. For
							// example, 640x480 at width 280 gives 480*280/640 = 210.
							float f = img.Height * ThumbnailSize.Width / img.Width;
							Bitmap thumbnail = ResizeBitmap(img, ThumbnailSize.Width, (int)(f));
							e.Item.ToolTipText = name;
							imageT.Add(fn, thumbnail);
							img.Dispose();
							}
						}
					}

					Image image = null;
					if (thumbnailExt.IndexOf(ext) == -1) {
						image = (Image)imageT[ext];
					} else {
						image = (Image)imageT[fn];
					}

					// Both sides are clipped to the thumbnail box. In the 210-high example the
					// height becomes 32, so the bitmap is drawn into 280x32.
					Size fitsize = new Size(Math.Min(ThumbnailSize.Width, image.Width), Math.Min(ThumbnailSize.Height, image.Height));
					Rectangle imageRect = new Rectangle((ThumbnailSize.Width - fitsize.Width) / 2, (ThumbnailSize.Height - fitsize.Height) / 2, fitsize.Width, fitsize.Height);
					e.Graphics.DrawImage(image, e.Bounds.X + imageRect.Left, e.Bounds.Y + imageRect.Top, imageRect.Width, imageRect.Height);
					e.Graphics.DrawRectangle(Pens.Black, new Rectangle(e.Bounds.X, e.Bounds.Y, ThumbnailSize.Width, ThumbnailSize.Height));

				} catch (Exception) {
				}
			}
		}

		private void SkinUILoad(object sender, EventArgs e) {
			try {
				ParentForm.TopMost = true;
				// Any failure here, such as having no parent form, is swallowed, and the list then
				// stays empty.
				ThumbnailSize = new Size(Width - 20, 32);
				FileList = Utils.PollFileList(Utils.GetProgramPath() + "Skins\\*.bmp", false);
			}
			catch{
			}
		}

		public void LoadFileList() {
			
		}

		private void SkinUISizeChanged(object sender, EventArgs e) {
			// A resize keeps the current height and refits the width, which clears the cache.
			ThumbnailSize = new Size(Width - 20, thumbnailSize.Height);
		}

		private void ListViewSelectedIndexChanged(object sender, EventArgs e) {
			if (listView.SelectedItems.Count == 0) return;

			// Only the name, without folder or extension, is kept before the drop-down is asked to
			// close.
			SetSelectedValueCore(Utils.ExtractFileName(Utils.RemoveFileExt(listView.SelectedItems[0].Text)));
			RaiseCloseDropDown();
		}

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			if (disposing) {
				foreach (Image i in imageT.Values) i.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.listView = new ListView();
			this.SuspendLayout();
			// 
			// listView
			// 
			this.listView.Dock = DockStyle.Fill;
			this.listView.Location = new Point(0, 0);
			this.listView.Name = "listView";
			this.listView.OwnerDraw = true;
			this.listView.ShowItemToolTips = true;
			this.listView.Size = new Size(320, 224);
			this.listView.TabIndex = 0;
			this.listView.UseCompatibleStateImageBehavior = false;
			this.listView.View = View.Tile;
			this.listView.DrawItem += new DrawListViewItemEventHandler(this.ListViewDrawItem);
			this.listView.SelectedIndexChanged += new EventHandler(this.ListViewSelectedIndexChanged);
			// 
			// SkinUI
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.Controls.Add(this.listView);
			this.Name = "SkinUI";
			this.Size = new Size(320, 224);
			this.Load += new EventHandler(this.SkinUILoad);
			this.SizeChanged += new EventHandler(this.SkinUISizeChanged);
			this.ResumeLayout(false);
		}
	}
}

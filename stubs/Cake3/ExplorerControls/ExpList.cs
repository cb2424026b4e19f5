// Stand-in for the ExplorerControls library's folder content list (the real shell-explorer
// library is not available): a ListView showing the folders, then the files, of the folder
// selected in its ExpCombo, and following the combo's changes.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ExplorerControls
{
	public enum ExpListView { LargeIcon, SmallIcon, List, Detail, Tile }

	public enum ExpListColumnType { Name }

	public class ExpListColumn : ColumnHeader
	{
		public ExpListColumnType ColumnType { get; set; }

		public ExpList ExpList { get; set; }
	}

	public class ExpListItem : ListViewItem
	{
		public ExpListItem(CShItem item)
		{
			CShItem = item;
		}

		public CShItem CShItem { get; private set; }
	}

	public class ExpList : ListView
	{
		ExpCombo combo;
		ExpListView viewStyle = ExpListView.LargeIcon;

		public ExpList()
		{
			SmallImageList = Icons(16);
			LargeImageList = Icons(32);
		}

		/// <summary>The folder chooser whose selected folder the list shows.</summary>
		public ExpCombo ExplorerCombo {
			get { return combo; }
			set {
				if (combo != null) combo.SelectedIndexChanged -= ComboChanged;
				combo = value;
				if (combo != null) combo.SelectedIndexChanged += ComboChanged;
				Fill();
			}
		}

		public ExpListView ViewStyle {
			get { return viewStyle; }
			set {
				viewStyle = value;
				View = value == ExpListView.Detail ? View.Details : (View)Enum.Parse(typeof(View), value.ToString());
			}
		}

		/// <summary>A folder and a file image (index 0 and 1) of the given size.</summary>
		static ImageList Icons(int size)
		{
			ImageList list = new ImageList();
			list.ColorDepth = ColorDepth.Depth32Bit;
			list.ImageSize = new Size(size, size);
			for (int i = 0; i < 2; i++) {
				Bitmap b = new Bitmap(size, size);
				using (Graphics g = Graphics.FromImage(b)) {
					Rectangle r = i == 0 ? new Rectangle(1, size / 4, size - 3, size * 5 / 8) : new Rectangle(size / 6, 1, size * 2 / 3, size - 3);
					g.FillRectangle(i == 0 ? Brushes.Khaki : Brushes.White, r);
					g.DrawRectangle(Pens.Gray, r);
				}
				list.Images.Add(b);
			}
			return list;
		}

		void ComboChanged(object sender, EventArgs e)
		{
			Fill();
		}

		void Fill()
		{
			BeginUpdate();
			Items.Clear();
			if (combo != null && combo.SelectedItem != null) {
				foreach (CShItem item in combo.SelectedItem.CShItem.GetItems(true)) {
					ExpListItem li = new ExpListItem(item);
					li.ImageIndex = item.IsFolder ? 0 : 1;
					li.Text = item.DisplayName;
					Items.Add(li);
				}
			}
			EndUpdate();
		}

		/// <summary>Opening a folder shows it.</summary>
		protected override void OnItemActivate(EventArgs e)
		{
			base.OnItemActivate(e);
			if (combo != null && SelectedItems.Count == 1 && ((ExpListItem)SelectedItems[0]).CShItem.IsFolder)
				combo.SelectFolder(((ExpListItem)SelectedItems[0]).CShItem.Path);
		}

		protected override void OnAfterLabelEdit(LabelEditEventArgs e)
		{
			base.OnAfterLabelEdit(e);
			if (e.Label != null && !e.CancelEdit && !((ExpListItem)Items[e.Item]).CShItem.Rename(e.Label)) e.CancelEdit = true;
		}
	}
}

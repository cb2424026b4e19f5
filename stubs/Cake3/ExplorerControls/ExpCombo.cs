// Stand-in for the ExplorerControls library's folder chooser (the real shell-explorer library is
// not available): a ComboBox listing "My Computer", its drives and the folders from the root down
// to the current folder, indented.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace ExplorerControls
{
	public class ExpComboItem
	{
		internal int Indent;

		internal ExpComboItem(CShItem item, int indent)
		{
			CShItem = item;
			Indent = indent;
		}

		public CShItem CShItem { get; private set; }

		public override string ToString()
		{
			return CShItem.DisplayName;
		}
	}

	public class ExpCombo : ComboBox
	{
		ExpTree.StartDir root = ExpTree.StartDir.MyComputer, startUp = ExpTree.StartDir.MyComputer;
		object shown;

		public ExpCombo()
		{
			DropDownStyle = ComboBoxStyle.DropDownList;
			DrawMode = DrawMode.OwnerDrawFixed;
			StartUpDirectory = startUp;
		}

		public ExpTree.StartDir StartUpDirectory {
			get { return startUp; }
			set {
				startUp = value;
				SelectFolder(Environment.GetFolderPath(value == ExpTree.StartDir.Desktop ? Environment.SpecialFolder.DesktopDirectory : Environment.SpecialFolder.UserProfile));
			}
		}

		public ExpTree.StartDir RootDirectory {
			get { return root; }
			set {
				root = value;
				Items.Clear();
				StartUpDirectory = startUp;
			}
		}

		/// <summary>The selected folder, or null.</summary>
		public new ExpComboItem SelectedItem {
			get { return base.SelectedItem as ExpComboItem; }
		}

		/// <summary>Selects a folder, listing the folders from the root down to it when it is not listed yet.</summary>
		public void SelectFolder(string path)
		{
			path = CShItem.Normalise(path);
			if (!path.StartsWith("::") && !Directory.Exists(path)) return;
			for (int i = 0; i < Items.Count; i++) {
				if (string.Equals(((ExpComboItem)Items[i]).CShItem.Path, path, CShItem.Cmp)) {
					SelectedIndex = i;
					return;
				}
			}
			string top = root == ExpTree.StartDir.MyComputer ? CShItem.MyComputer : CShItem.Normalise(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory));
			List<string> chain = CShItem.Chain(top, path);
			if (chain == null) return;
			BeginUpdate();
			Items.Clear();
			Items.Add(new ExpComboItem(new CShItem(top), 0));
			if (top == CShItem.MyComputer) {
				foreach (string d in CShItem.Drives()) {
					Items.Add(new ExpComboItem(CShItem.Drive(d), 1));
					if (chain.Count > 1 && chain[1] == d)
						for (int i = 2; i < chain.Count; i++) Items.Add(new ExpComboItem(new CShItem(chain[i]), i));
				}
			} else {
				for (int i = 1; i < chain.Count; i++) Items.Add(new ExpComboItem(new CShItem(chain[i]), i));
			}
			EndUpdate();
			SelectFolder(path);
		}

		/// <summary>TextChanged follows the selected folder, once per change.</summary>
		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			OnTextChanged(e);
		}

		protected override void OnTextChanged(EventArgs e)
		{
			if (base.SelectedItem == null || base.SelectedItem == shown) return;
			shown = base.SelectedItem;
			base.OnTextChanged(e);
		}

		protected override void OnDrawItem(DrawItemEventArgs e)
		{
			e.DrawBackground();
			if (e.Index < 0) return;
			ExpComboItem item = (ExpComboItem)Items[e.Index];
			int indent = (e.State & DrawItemState.ComboBoxEdit) != 0 ? 0 : item.Indent * 10;
			TextRenderer.DrawText(e.Graphics, item.ToString(), e.Font, new Point(e.Bounds.X + indent, e.Bounds.Y), e.ForeColor);
			e.DrawFocusRectangle();
		}
	}
}

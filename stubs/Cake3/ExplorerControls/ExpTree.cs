// Stand-in for the ExplorerControls library's folder tree (the real shell-explorer library is not
// available): a TreeView over the file system whose root is "My Computer" (holding the drives) or
// the desktop folder; folders load when they are expanded.
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExplorerControls
{
	public delegate void ExpTreeNodeSelectedEventHandler(string SelPath, CShItem Item);

	public class ExpTree : UserControl
	{
		public enum StartDir { Desktop, MyComputer }

		readonly TreeView tree = new TreeView();
		StartDir root = StartDir.MyComputer, startUp = StartDir.MyComputer;
		bool selecting;

		/// <summary>Raised when the user selects a folder.</summary>
		public event ExpTreeNodeSelectedEventHandler ExpTreeNodeSelected;

		public ExpTree()
		{
			tree.Dock = DockStyle.Fill;
			tree.HideSelection = false;
			tree.BeforeExpand += delegate(object sender, TreeViewCancelEventArgs e) { Fill(e.Node); };
			tree.AfterSelect += TreeAfterSelect;
			tree.AfterLabelEdit += TreeAfterLabelEdit;
			Controls.Add(tree);
			Reset();
		}

		public bool AllowFolderRename {
			get { return tree.LabelEdit; }
			set { tree.LabelEdit = value; }
		}

		public bool ShowRootLines {
			get { return tree.ShowRootLines; }
			set { tree.ShowRootLines = value; }
		}

		public StartDir StartUpDirectory {
			get { return startUp; }
			set {
				startUp = value;
				if (value == StartDir.Desktop) {
					ExpandANode(new CShItem(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)));
				} else if (root == StartDir.MyComputer) {
					ExpandANode(new CShItem(CShItem.MyComputer));
				}
			}
		}

		public StartDir RootDirectory {
			get { return root; }
			set {
				root = value;
				Reset();
			}
		}

		/// <summary>Expands the tree down to the item's folder and selects it.</summary>
		public void ExpandANode(CShItem item)
		{
			List<string> chain = CShItem.Chain(((CShItem)tree.Nodes[0].Tag).Path, item.Path);
			if (chain == null) return;
			TreeNode node = tree.Nodes[0];
			for (int i = 1; i < chain.Count; i++) {
				Fill(node);
				TreeNode next = null;
				foreach (TreeNode n in node.Nodes)
					if (string.Equals(((CShItem)n.Tag).Path, chain[i], CShItem.Cmp)) next = n;
				if (next == null) next = AddNode(node.Nodes, new CShItem(chain[i]));
				node = next;
			}
			node.Expand();
			selecting = true;
			tree.SelectedNode = node;
			selecting = false;
			node.EnsureVisible();
		}

		void Reset()
		{
			tree.Nodes.Clear();
			AddNode(tree.Nodes, new CShItem(root == StartDir.MyComputer ? CShItem.MyComputer : Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory)));
			tree.Nodes[0].Expand();
		}

		static TreeNode AddNode(TreeNodeCollection nodes, CShItem item)
		{
			TreeNode node = nodes.Add(item.DisplayName);
			node.Tag = item;
			node.Nodes.Add("");
			return node;
		}

		/// <summary>Loads a node's sub folders the first time (until then it holds one empty node).</summary>
		static void Fill(TreeNode node)
		{
			if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null) return;
			node.Nodes.Clear();
			foreach (CShItem item in ((CShItem)node.Tag).GetItems(false))
				AddNode(node.Nodes, item);
		}

		void TreeAfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!selecting && ExpTreeNodeSelected != null)
				ExpTreeNodeSelected(((CShItem)e.Node.Tag).Path, (CShItem)e.Node.Tag);
		}

		void TreeAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
		{
			if (e.Label == null) return;
			if (!((CShItem)e.Node.Tag).Rename(e.Label)) {
				e.CancelEdit = true;
			} else {
				// The sub folders are reloaded under the new path.
				e.Node.Collapse();
				e.Node.Nodes.Clear();
				e.Node.Nodes.Add("");
			}
		}
	}
}

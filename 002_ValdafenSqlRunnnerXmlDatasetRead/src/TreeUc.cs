/*
 * Shows one table of a DataSet as a master/slave tree beside a panel of bound text boxes. A caller
 * sets Data (holding a table named "Table"), Felter and, optionally, Filter, then calls Init. Init
 * fills both column choosers and builds one RichTextBox per column, each bound through a filtered
 * BindingSource. Pressing Show reads each filtered row's chosen master and slave values, keeps the
 * distinct pairs, nests them in a DataTree and copies that tree into the TreeView. Selecting a
 * node moves the BindingSource to the first row holding that node's text, so the text boxes show
 * that row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraLayout;

namespace Valdafen.SqlRunnner.XmlDatasetReader
{
    public partial class TreeUc : UserControl
    {
        /// <summary>
        /// Built by CreateTree on a Show click and copied into datatree by ShowTree; a click that
        /// finds no rows leaves the previous tree in place.
        /// </summary>
        private DataTree _tree;
        /// <summary>
        /// Created anew by each FillLayoutControl with the current Filter; the text boxes,
        /// CreateTree and ShowSelected all read rows through it, so they see only filtered rows.
        /// </summary>
        private BindingSource _bindingSource1;
        private class Pair
        {
            public string Master { get; set; }
            public string Slave { get; set; }
        }

        class MasterSlave
        {
            public MasterSlave()
            {
                DataList = new List<Pair>();
            }
            public List<Pair> DataList { get; private set; }
        }

        class DataNode
        {
            public DataNode(string anodeid)
            {
                ChildNodes = new List<DataNode>();
                NodeId = anodeid;
            }

            public string NodeId { get; private set; }
            public List<DataNode> ChildNodes { get; private set; }

            /// <summary>
            /// Searches descendants depth-first, never this node itself, and returns the first node
            /// whose id matches, or null.
            /// </summary>
            public DataNode FindNode(string anodeid)
            {
                DataNode r = null;
                foreach (DataNode dn in ChildNodes)
                {
                    if (dn.NodeId == anodeid) return dn;
                    r = dn.FindNode(anodeid);
                    if (r != null) return r;
                }
                return r;
            }

            public void AddChild(string anodeid)
            {
                var dn = new DataNode(anodeid);
                ChildNodes.Add(dn);
            }
        }

        class DataTree
        {
            public DataTree()
            {
                MainNode = new List<DataNode>();
            }
            public List<DataNode> MainNode { get; private set; }

            /// <summary>
            /// Works like DataNode.FindNode but also tests each root, so the first match in root
            /// order wins.
            /// </summary>
            private DataNode FindNode(string anodeid)
            {
                DataNode r = null;
                foreach (var dn in MainNode)
                {
                    if (dn.NodeId == anodeid) return dn;
                    r = dn.FindNode(anodeid);
                    if (r != null) return r;
                }
                return r;
            }

            /// <summary>
            /// Puts the slave under the first node found with the master id, unless the slave
            /// already appears anywhere below that node; a master found nowhere starts a new root
            /// holding the slave.
            /// </summary>
            public void AddNode(Pair row)
            {
                DataNode parent = FindNode(row.Master);
                if (parent != null)
                {
                    var dn = parent.FindNode(row.Slave);
                    if (dn == null)
                        parent.AddChild(row.Slave);
                } else
                {
                    var dn = new DataNode(row.Master);
                    MainNode.Add(dn);
                    dn.AddChild(row.Slave);
                }
            }
        }

        public TreeUc()
        {
            InitializeComponent();
            // Starts empty, so an Init before Felter is filled leaves both combo boxes untouched.
            Felter = new List<string>();
        }

        private List<string> _felter;
        public List<string> Felter { 
            get { return _felter; } 
            set { _felter = value; } }

        private DataSet _data;
        public DataSet Data {
            get { return _data; } 
            set { _data = value; } }

        public string Filter { get {
            return _filter;
        } 
            set {
            // Setting null throws, because Replace is called on the value; "#" becomes a single
            // quote, so Name = #x# reaches the BindingSource as Name = 'x'. The value takes effect
            // only at the next Init.
            _filter = value.Replace("#", "'");
            } }

        public void Init()
        {
            // Data must already hold a table named "Table", because FillLayoutControl reads it
            // unconditionally.
            if (Felter.Count >= 2)
            {
                mastercb.Items.Clear();
                slavecb.Items.Clear();
                foreach (var str in Felter)
                {
                    mastercb.Items.Add(str);
                    slavecb.Items.Add(str);
                }
                // A DropDownList combo selects the item whose text matches, so the first two
                // fields become the default master and slave.
                mastercb.Text = Felter[0];
                slavecb.Text = Felter[1];
            }
            FillLayoutControl();
            VisPaneler();
        }

        void Button1Click(object sender, EventArgs e)
        {
            // A tree needs two different, non-empty columns.
            if (mastercb.Text.Length <= 0) return;
            if (slavecb.Text.Length <= 0) return;
            if (mastercb.Text.Equals(slavecb.Text)) return;
            // Both must be columns of the data shown; the combo boxes keep the last file's fields
            // when Init gets fewer than two.
            if (!Felter.Contains(mastercb.Text) || !Felter.Contains(slavecb.Text)) return;
            CreateTree();
            ShowTree();
        }

        /// <summary>
        /// Mirrors a DataNode branch recursively; a null anode adds at top level, and each
        /// TreeNode's Tag keeps its DataNode.
        /// </summary>
        private void AddNode(TreeNode anode, DataNode adata)
        {
            var temp = anode == null ? datatree.Nodes.Add(adata.NodeId) : anode.Nodes.Add(adata.NodeId); 
            temp.Tag = adata;
            foreach (var dn in adata.ChildNodes)
                AddNode(temp, dn);
        }

        void ShowTree()
        {
            // Clearing first means a missing tree leaves the view empty.
            datatree.Nodes.Clear();
            if (_tree == null) return;
            foreach (var dn in _tree.MainNode)
                AddNode(null, dn);
        }

        void CreateTree()
        {
            var mastslav = new MasterSlave();

            // Moving Position also moves the bound text boxes and leaves the last filtered row
            // current.
            for (int i = 0; i <= _bindingSource1.Count - 1; i++)
            {
                _bindingSource1.Position = i;
                var dr = (DataRowView)_bindingSource1.Current;
                // Button1Click lets only columns of Felter through; a key that cannot be read is
                // left as an empty string.
                var blocked = "";
                try
                {
                    blocked = dr[slavecb.Text].ToString();
                }
                catch
                {
                    // ignored
                }
                var blockedby = "";
                try
                {
                    blockedby = dr[mastercb.Text].ToString();
                }
                catch
                {
                    // ignored
                }
                // An identical pair is not added twice, so repeated row values yield one pair.
                var find = mastslav.DataList.Where(c => c.Master == blockedby && c.Slave == blocked).FirstOrDefault();
                try
                {
                    if (find == null) mastslav.DataList.Add(new Pair
                    {
                        Master = blockedby,
                        Slave = blocked
                    });
                }
                catch
                {
                    // ignored
                }
            }

            // Pass one places pairs whose master is no pair's slave, making those masters roots;
            // if every master is also a slave, the first pair alone starts the tree. For pairs
            // (A,B),(B,C), pass one makes root A with child B and skips (B,C).
            if (mastslav.DataList.Count > 0)
            {
                _tree = new DataTree();
                foreach (var row in mastslav.DataList)
                {
                    var tempfind = mastslav.DataList.Where(c => c.Slave == row.Master).FirstOrDefault();
                    if (tempfind == null)
                    {
                        _tree.AddNode(row);
                    }
                }
                if (_tree.MainNode.Count <= 0) _tree.AddNode(mastslav.DataList[0]);

                // Pass two adds the remaining pairs: for (A,B),(B,C) it finds B under A and adds
                // C, giving A > B > C. A master not yet placed when its pair comes up starts
                // another root, so pair order decides nesting here.
                foreach (var row in mastslav.DataList)
                {
                    var tempfind = mastslav.DataList.Where(c => c.Slave == row.Master).FirstOrDefault();
                    if (tempfind != null)
                    {
                        _tree.AddNode(row);
                    }
                }
            }
        }

        void FillLayoutControl()
        {
            // All items are cleared so that columns from an earlier Data leave nothing behind.
            layoutControl1.Controls.Clear();
            layoutControl1.Root.Clear();
            layoutControl1.HiddenItems.Clear();
            layoutControl1.Items.Clear();
            var i = 0;

            _bindingSource1 = new BindingSource(Data, "Table");
            _bindingSource1.Filter = Filter;
            foreach (DataColumn dc in Data.Tables["Table"].Columns)
            {
                var dcName = dc.ColumnName;
                i++;
                var newitem = new LayoutControlItem { Name = dcName };
                // The first ten columns go into the visible root group; from the eleventh column
                // on, items go to HiddenItems instead.
                if (i > 10)
                    layoutControl1.HiddenItems.AddRange(new BaseLayoutItem[] { newitem });
                else
                    newitem.Parent = layoutControl1.Root;
                
                var ctrl = new RichTextBox
                {
                    Name = dcName,
                    Tag = dcName,
                    BackColor = System.Drawing.SystemColors.Window
                };
                // Binding Text to the column makes each box follow the current row of
                // _bindingSource1.
                ctrl.DataBindings.Add("Text", _bindingSource1, dcName);
                ctrl.Multiline = true;
                ctrl.ScrollBars = RichTextBoxScrollBars.Both;
                newitem.Control = ctrl;
                newitem.Text = dcName;
            }
        }

        void ShowSelected()
        {
            // While the data panel is hidden, there is nothing to keep in step.
            if (!datagb.Visible) return;
            SuspendLayout();
            try
            {
                if (datatree.SelectedNode == null) return;
                // Starts from the first row, since CreateTree leaves the position at the last one.
                _bindingSource1.MoveFirst();
                var tocurrent = datatree.SelectedNode.Text;
                var checkfield = mastercb.Text;
                // A node with children is matched on the master column and a leaf on the slave
                // column: in A > B > C, B is looked up as a master and C as a slave.
                if (datatree.SelectedNode.Nodes.Count <= 0)
                    checkfield = slavecb.Text;
                // A tree left from a file with other columns matches nothing here.
                if (!Felter.Contains(checkfield)) return;
                // Stops at the first row whose column text equals the node text; if no row
                // matches, the last row stays current.
                while (_bindingSource1.Position < (_bindingSource1.Count - 1) && (((DataRowView)_bindingSource1.Current).Row[checkfield].ToString() != tocurrent))
                {
                    _bindingSource1.MoveNext();
                }
            }
            finally
            {
                // This also runs after the early returns above, so layout is never left suspended.
                ResumeLayout();
            }
        }

        void DatatreeAfterSelect(object sender, TreeViewEventArgs e)
        {
            ShowSelected();
        }

        void VisPaneler()
        {
            datagb.Visible = visfeltchk.Checked;
            // With the data panel hidden, the tree fills the whole width.
            treegb.Dock = datagb.Visible ? DockStyle.Left : DockStyle.Fill;
        }

        void VisfeltchkCheckedChanged(object sender, EventArgs e)
        {
            VisPaneler();
        }

        private string _filter = "";
    }
}

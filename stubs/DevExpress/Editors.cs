// Stand-in for the DevExpress WinForms editors and layout control, built on plain WinForms
// controls. Only the members the project calls are here.
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    public class SimpleButton : Button
    {
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new Repository.RepositoryItemCheckEdit(this);
        }

        public Repository.RepositoryItemCheckEdit Properties { get; private set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItemCheckEdit : ISupportInitialize
    {
        private readonly CheckEdit _Owner;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            _Owner = owner;
        }

        public string Caption { get { return _Owner.Text; } set { _Owner.Text = value; } }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public struct Padding
    {
        public Padding(int left, int right, int top, int bottom)
        {
            Left = left;
            Right = right;
            Top = top;
            Bottom = bottom;
        }

        public int Left { get; set; }
        public int Right { get; set; }
        public int Top { get; set; }
        public int Bottom { get; set; }
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem
    {
        private string _Text;

        public string Name { get; set; }
        internal LayoutControlGroup Group { get; set; }

        public string Text
        {
            get { return _Text; }
            set
            {
                _Text = value;
                Changed();
            }
        }

        internal void Changed()
        {
            if (Group != null && Group.Owner != null) Group.Owner.Arrange();
        }
    }

    public class LayoutControlItem : BaseLayoutItem
    {
        private Control _Control;

        public Control Control
        {
            get { return _Control; }
            set
            {
                _Control = value;
                Changed();
            }
        }

        public LayoutControlGroup Parent
        {
            get { return Group; }
            set
            {
                value.Items.Add(this);
                Group = value;
                Changed();
            }
        }
    }

    public class LayoutControlGroup : BaseLayoutItem, ISupportInitialize
    {
        public LayoutControlGroup()
        {
            Items = new List<BaseLayoutItem>();
        }

        internal LayoutControl Owner { get; set; }
        public List<BaseLayoutItem> Items { get; private set; }
        /// <summary>
        /// CustomizationFormText and the properties after it are only stored; Arrange reads none of
        /// them, while DevExpress applies them to the group's look and layout.
        /// </summary>
        public string CustomizationFormText { get; set; }
        public DevExpress.Utils.DefaultBoolean EnableIndentsWithoutBorders { get; set; }
        public bool GroupBordersVisible { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Utils.Padding Spacing { get; set; }
        public bool TextVisible { get; set; }

        public void Clear()
        {
            Items.Clear();
            if (Owner != null) Owner.Arrange();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>
    /// Shows the items of its Root one under the other, each its Text over its Control; the
    /// HiddenItems are not shown.
    /// </summary>
    public class LayoutControl : Panel, ISupportInitialize
    {
        private LayoutControlGroup _Root;

        public LayoutControl()
        {
            AutoScroll = true;
            HiddenItems = new List<BaseLayoutItem>();
        }

        public List<BaseLayoutItem> HiddenItems { get; private set; }

        public List<BaseLayoutItem> Items
        {
            get { return Root.Items; }
        }

        public LayoutControlGroup Root
        {
            get { return _Root; }
            set
            {
                _Root = value;
                value.Owner = this;
                Arrange();
            }
        }

        /// <summary>
        /// Lays the items out again when shown: under Mono a bound RichTextBox added while its
        /// container was hidden shows no data.
        /// </summary>
        protected override void OnVisibleChanged(System.EventArgs e)
        {
            base.OnVisibleChanged(e);
            if (Visible && Root != null) Arrange();
        }

        internal void Arrange()
        {
            SuspendLayout();
            Controls.Clear();
            int y = 4;
            // Only LayoutControlItems placed directly in Root are shown; items of nested groups
            // are skipped, unlike DevExpress, which shows nested groups.
            foreach (LayoutControlItem item in Root.Items.OfType<LayoutControlItem>().Where(i => i.Control != null && !HiddenItems.Contains(i)))
            {
                var label = new Label { Text = item.Text, AutoSize = true, Location = new Point(4, y + AutoScrollPosition.Y) };
                Controls.Add(label);
                y += label.PreferredHeight + 2;
                // Every control gets the full width and a fixed height of 48 pixels, whatever it
                // holds, whereas DevExpress sizes items by its own layout.
                item.Control.SetBounds(4, y + AutoScrollPosition.Y, ClientSize.Width - 8 - SystemInformation.VerticalScrollBarWidth, 48);
                item.Control.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
                Controls.Add(item.Control);
                y += 54;
            }
            ResumeLayout();
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

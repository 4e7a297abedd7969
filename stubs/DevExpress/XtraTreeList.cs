// Stand-in for DevExpress.XtraTreeList: a WinForms ListView in details view that lists its nodes,
// one column a TreeListColumn, one row a TreeListNode.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : ColumnHeader
    {
        public string Caption { get => Text; set => Text = value; }

        public string FieldName { get; set; }

        /// <summary>
        /// Setting Visible to false leaves the column shown in this stub, unlike DevExpress, where
        /// the column is hidden.
        /// </summary>
        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A row: it keeps the values of its cells and shows them as text.</summary>
    public class TreeListNode : ListViewItem
    {
        private readonly object[] _values;

        public TreeListNode(object[] values)
        {
            _values = values;
            for (var i = 1; i < values.Length; i++)
            {
                SubItems.Add(string.Empty);
            }
            for (var i = 0; i < values.Length; i++)
            {
                SubItems[i].Text = Convert.ToString(values[i]);
            }
        }

        public object GetValue(TreeListColumn column)
        {
            return _values[column.Index];
        }

        public void SetValue(TreeListColumn column, object value)
        {
            _values[column.Index] = value;
            SubItems[column.Index].Text = Convert.ToString(value);
        }
    }
}

namespace DevExpress.XtraTreeList
{
    public class TreeListOptions
    {
        public bool Editable { get; set; }

        public bool EnableColumnMenu { get; set; }

        public bool EnableFooterMenu { get; set; }

        public bool EnableAppearanceFocusedCell { get; set; }

        public bool ShowIndicator { get; set; }

        public bool ShowRoot { get; set; }
    }

    /// <summary>The selected nodes.</summary>
    public class TreeListMultiSelection
    {
        private readonly ListView _owner;

        public TreeListMultiSelection(ListView owner)
        {
            _owner = owner;
        }

        public int Count => _owner.SelectedItems.Count;

        public TreeListNode this[int index] => (TreeListNode)_owner.SelectedItems[index];

        public void Clear()
        {
            _owner.SelectedItems.Clear();
        }

        public void Add(TreeListNode node)
        {
            node.Selected = true;
        }
    }

    public class TreeList : ListView, ISupportInitialize
    {
        public TreeList()
        {
            View = View.Details;
            FullRowSelect = true;
            MultiSelect = false;
            HideSelection = false;
            Selection = new TreeListMultiSelection(this);
            SelectedIndexChanged += (sender, e) => FocusedNodeChanged?.Invoke(this, e);
        }

        public event EventHandler FocusedNodeChanged;

        public TreeListOptions OptionsBehavior { get; } = new TreeListOptions();

        public TreeListOptions OptionsMenu { get; } = new TreeListOptions();

        public TreeListOptions OptionsSelection { get; } = new TreeListOptions();

        public TreeListOptions OptionsView { get; } = new TreeListOptions();

        public TreeListMultiSelection Selection { get; }

        public ListViewItemCollection Nodes => Items;

        public TreeListNode FocusedNode
        {
            get => (TreeListNode)FocusedItem;
            set => FocusedItem = value;
        }

        /// <summary>
        /// parentNode is ignored and every node goes into one flat list, unlike DevExpress, which
        /// appends the node as a child of parentNode, or as a root node when it is null.
        /// </summary>
        public TreeListNode AppendNode(object[] nodeData, TreeListNode parentNode)
        {
            var node = new TreeListNode(nodeData);
            Items.Add(node);
            return node;
        }

        public void ClearNodes()
        {
            Items.Clear();
        }

        /// <summary>
        /// Empty in this stub, whereas DevExpress defers layout updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

// Stand-in for the tree-view control library's assembly Telerik.Windows.Controls.Navigation: the tree
// view with its items, three-state check boxes, their events and the tri-state rule, shown as text.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Automation;

namespace Telerik.Windows.Controls
{
    public class RadTreeViewItemPreparedEventArgs : EventArgs
    {
        public RadTreeViewItem PreparedItem { get; set; }
    }

    public class RadTreeView : FrameworkElement
    {
        private static readonly string[] Marks = { "[ ] ", "[x] ", "[-] " };

        public IEnumerable ItemsSource { get; set; }
        public DataTemplate ItemTemplate { get; set; }
        public bool IsOptionElementsEnabled { get; set; }
        public bool IsTriStateMode { get; set; }
        /// <summary>
        /// Items holds the item containers and stays null until the tree is first turned into text,
        /// unlike the library, whose Items holds the data items.
        /// </summary>
        public List<RadTreeViewItem> Items { get; private set; }
        public event EventHandler<RadRoutedEventArgs> PreviewChecked;
        public event EventHandler<RadRoutedEventArgs> Checked;
        public event EventHandler<RadTreeViewItemPreparedEventArgs> ItemPrepared;

        public override string ToString()
        {
            if (Items == null)
            {
                Items = new List<RadTreeViewItem>();
                Prepare(ItemsSource, null, Items);
            }
            return Show(Items, "");
        }

        private void Prepare(IEnumerable source, RadTreeViewItem parent, List<RadTreeViewItem> items)
        {
            foreach (object data in source)
            {
                RadTreeViewItem item = new RadTreeViewItem { Tree = this, ParentItem = parent, Item = data, Header = ItemTemplate.LoadContent(data) };
                items.Add(item);
                ItemPrepared?.Invoke(this, new RadTreeViewItemPreparedEventArgs { PreparedItem = item });
                Prepare((IEnumerable)((HierarchicalDataTemplate)ItemTemplate).ItemsSource.Read(data), item, item.Items);
            }
        }

        private string Show(List<RadTreeViewItem> items, string indent)
        {
            string text = "";
            foreach (RadTreeViewItem item in items)
            {
                text += indent + (IsOptionElementsEnabled ? Marks[(int)item.CheckState] : "") + (item.IsEnabled ? "" : "(disabled) ")
                    + item.Header + "\n" + Show(item.Items, indent + "    ");
            }
            return text;
        }

        internal void Change(RadTreeViewItem item, ToggleState value)
        {
            if (value == item.State)
            {
                return;
            }
            // The same PreviewChecked and Checked events fire for every change of state, including
            // a change to Off, where the library raises separate PreviewUnchecked and Unchecked
            // events for unchecking.
            RadRoutedEventArgs args = new RadRoutedEventArgs { Source = item };
            PreviewChecked?.Invoke(this, args);
            if (args.Handled)
            {
                return;
            }
            item.State = value;
            Checked?.Invoke(this, args);
            if (IsTriStateMode)
            {
                if (value != ToggleState.Indeterminate)
                {
                    item.Items.ForEach(child => child.CheckState = value);
                }
                RadTreeViewItem parent = item.ParentItem;
                if (parent != null)
                {
                    parent.CheckState = parent.Items.TrueForAll(child => child.State == ToggleState.On) ? ToggleState.On
                        : parent.Items.TrueForAll(child => child.State == ToggleState.Off) ? ToggleState.Off : ToggleState.Indeterminate;
                }
            }
        }
    }

    public class RadTreeViewItem : FrameworkElement
    {
        internal RadTreeView Tree;
        internal ToggleState State;

        public object Item { get; internal set; }
        public object Header { get; internal set; }
        public RadTreeViewItem ParentItem { get; internal set; }
        public List<RadTreeViewItem> Items { get; } = new List<RadTreeViewItem>();

        public ToggleState CheckState
        {
            get { return State; }
            set { Tree.Change(this, value); }
        }

        public void ForEachContainerItem(Action<RadTreeViewItem> action)
        {
            Items.ForEach(action);
        }

        public void Click()
        {
            if (IsEnabled)
            {
                CheckState = State == ToggleState.Off ? ToggleState.On
                    : State == ToggleState.On && Tree.IsTriStateMode ? ToggleState.Indeterminate : ToggleState.Off;
            }
        }
    }
}

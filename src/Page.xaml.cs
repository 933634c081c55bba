/*
 * Adjusts check states in a Telerik RadTreeView whose items are SourceItem objects. When a
 * container is prepared for the item headed "Item 1.2", treeView_ItemPrepared checks it and
 * disables it. treeView_PreviewChecked marks check events from disabled items as handled and
 * recomputes the parent's state from its children. treeView_Checked clears an Indeterminate state
 * on an item that has no children, or no checked or partly checked child containers.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Telerik.Windows;
using Telerik.Windows.Controls;
using System.Windows.Automation;


namespace TreeView_PreselectedItems
{
    public partial class Page : UserControl
    {
        public Page()
        {
            InitializeComponent();
        }

        private void treeView_PreviewChecked(object sender, RadRoutedEventArgs e)
        {
            RadTreeViewItem checkedItem = e.Source as RadTreeViewItem;

            if (checkedItem != null)
            {
                // Only disabled items take this path; check events from enabled items pass through
                // unchanged.
                if (!checkedItem.IsEnabled)
                {
                    e.Handled = true;

                    int numCheckedItems = 0;
                    // Counts only children whose state is fully On, so Indeterminate children add
                    // nothing to the total here.
                    checkedItem.ParentItem.ForEachContainerItem(delegate(RadTreeViewItem i)
                    {
                        if (i.CheckState == ToggleState.On)
                        {
                            numCheckedItems++;
                        }
                    });

                    // For a parent with three children, three On gives On, none gives Off, and one
                    // or two give Indeterminate.
                    if (numCheckedItems == checkedItem.ParentItem.Items.Count)
                    {
                        checkedItem.ParentItem.CheckState = ToggleState.On;
                    }
                    else if(numCheckedItems == 0)
                    {
                        checkedItem.ParentItem.CheckState = ToggleState.Off;
                    }
                    else
                    {
                        checkedItem.ParentItem.CheckState = ToggleState.Indeterminate;
                    }
                }
            }
        }

        private void treeView_ItemPrepared(object sender, RadTreeViewItemPreparedEventArgs e)
        {
            SourceItem preparedSourceItem = e.PreparedItem.Item as SourceItem;

            if (preparedSourceItem != null)
            {
                switch (preparedSourceItem.Header)
                {
                    // Headers are matched by exact text, so only the "Item 1.2" node is
                    // preselected; it is checked before it is disabled.
                    case "Item 1.2":
                        e.PreparedItem.CheckState = ToggleState.On;
                        e.PreparedItem.IsEnabled = false;
                        break;
                }
            }
        }

        private void treeView_Checked(object sender, RadRoutedEventArgs e)
        {
            RadTreeViewItem checkedItem = e.Source as RadTreeViewItem;

            if (checkedItem != null)
            {
                if (checkedItem.CheckState == ToggleState.Indeterminate)
                {
                    // A leaf has no children that could be partly checked, so its Indeterminate
                    // state becomes Off.
                    if (checkedItem.Items.Count == 0)
                    {
                        checkedItem.CheckState = ToggleState.Off;
                    }
                    else
                    {
                        int numCheckedItems = 0;
                        checkedItem.ForEachContainerItem(delegate(RadTreeViewItem i)
                        {
                            // Indeterminate children count too, so a branch whose subtree is
                            // partly checked keeps its Indeterminate state.
                            if (i.CheckState == ToggleState.On || i.CheckState == ToggleState.Indeterminate)
                            {
                                numCheckedItems++;
                            }
                        });

                        if (numCheckedItems == 0)
                        {
                            checkedItem.CheckState = ToggleState.Off;
                        }
                    }
                }
            }
        }
    }
}

/*
 * Builds fixed sample data for the tree: two roots, "Item 1" and "Item 2", each with three
 * children named "Item n.1" to "Item n.3". Each SourceItem holds a header and a list of child
 * SourceItems, and together they form the hierarchy.
 */
using System.Collections.Generic;

namespace TreeView_PreselectedItems
{
    public class TreeSource : List<SourceItem>
    {
        public TreeSource()
        {
            SourceItem item1 = new SourceItem() { Header = "Item 1" };
            SourceItem item11 = new SourceItem() { Header = "Item 1.1" };
            SourceItem item12 = new SourceItem() { Header = "Item 1.2" };
            SourceItem item13 = new SourceItem() { Header = "Item 1.3" };

            item1.Items.Add(item11);
            item1.Items.Add(item12);
            item1.Items.Add(item13);

            SourceItem item2 = new SourceItem() { Header = "Item 2" };
            SourceItem item21 = new SourceItem() { Header = "Item 2.1" };
            SourceItem item22 = new SourceItem() { Header = "Item 2.2" };
            SourceItem item23 = new SourceItem() { Header = "Item 2.3" };

            item2.Items.Add(item21);
            item2.Items.Add(item22);
            item2.Items.Add(item23);

            // Only the two roots are added to the list itself; the children are reached through
            // each root's Items.
            this.Add(item1);
            this.Add(item2);
        }
    }

    public class SourceItem
    {
        public SourceItem()
        {
            // Starts with an empty list so that Items.Add works on a new item; the setter can
            // replace this list.
            Items = new List<SourceItem>();
        }

        private string _header;
        public string Header
        {
            get { return _header; }
            set { _header = value; }
        }


        private List<SourceItem> _items;
        public List<SourceItem> Items
        {
            get { return _items; }
            set { _items = value; }
        }

    }
}

// Stand-in for the Silverlight browser plug-in's start: creates App, starts it and prints the page;
// then clicks the check box of each item named on the command line and prints the page again.
using System;
using System.Collections.Generic;
using System.Windows.Controls;
using Telerik.Windows.Controls;
using TreeView_PreselectedItems;

namespace Host
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            App app = new App();
            app.Start();
            app.Run(delegate { Console.Write(app.RootVisual); });
            RadTreeView tree = (RadTreeView)((Grid)((Page)app.RootVisual).Content).Children[0];
            foreach (string header in args)
            {
                Console.WriteLine("-- click " + header);
                RadTreeViewItem item = Find(tree.Items, header);
                if (item == null)
                {
                    Console.WriteLine("no such item: " + header);
                    continue;
                }
                app.Run(item.Click);
                app.Run(delegate { Console.Write(app.RootVisual); });
            }
            app.Stop();
        }

        private static RadTreeViewItem Find(List<RadTreeViewItem> items, string header)
        {
            foreach (RadTreeViewItem item in items)
            {
                RadTreeViewItem found = item.Header.ToString() == header ? item : Find(item.Items, header);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}

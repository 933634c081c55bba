// Stand-in for the tree-view control library's assembly Telerik.Windows.Controls: the routed event
// arguments and the hierarchical data template that the page and its XAML use.
using System;
using System.Windows;
using System.Windows.Data;

namespace Telerik.Windows
{
    public class RadRoutedEventArgs : EventArgs
    {
        public object Source { get; set; }
        public bool Handled { get; set; }
    }
}

namespace Telerik.Windows.Controls
{
    public class HierarchicalDataTemplate : DataTemplate
    {
        public Binding ItemsSource { get; set; }
    }
}

// Stand-in for the Silverlight 2 runtime and its browser plug-in: the types that the project's code
// and XAML use, a XAML reader in place of the generated InitializeComponent, and the plug-in's part
// (Start, Run, Stop). Each element shows itself as text in place of the browser's drawing.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Data;
using System.Xml.Linq;

namespace System.Windows
{
    public class StartupEventArgs : EventArgs
    {
    }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Application
    {
        public Application()
        {
            Current = this;
        }

        public static Application Current { get; private set; }
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();
        public FrameworkElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        protected void InitializeComponent()
        {
            Xaml.Load(this);
        }

        public void Start()
        {
            Run(delegate { Startup?.Invoke(this, new StartupEventArgs()); });
        }

        public void Run(Action input)
        {
            try
            {
                input();
            }
            catch (Exception exception)
            {
                ApplicationUnhandledExceptionEventArgs args = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = exception };
                UnhandledException?.Invoke(this, args);
                if (!args.Handled)
                {
                    throw;
                }
            }
            Deployment.Current.Dispatcher.Run();
        }

        public void Stop()
        {
            Exit?.Invoke(this, EventArgs.Empty);
        }
    }

    public class FrameworkElement
    {
        public Dictionary<string, object> Resources { get; } = new Dictionary<string, object>();
        public bool IsEnabled { get; set; } = true;
    }

    public class DataTemplate
    {
        internal XElement Content;
        internal object Root;

        public FrameworkElement LoadContent(object item)
        {
            return (FrameworkElement)Xaml.Create(Content, Root, item);
        }
    }

    public class Deployment
    {
        public static Deployment Current { get; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Dispatcher
    {
        private Queue<Action> queue = new Queue<Action>();

        /// <summary>
        /// BeginInvoke only queues the action, and nothing runs on its own: the queue is emptied
        /// when Application.Run finishes its input, whereas Silverlight's dispatcher runs queued
        /// work later on the UI thread by itself.
        /// </summary>
        public void BeginInvoke(Action action)
        {
            queue.Enqueue(action);
        }

        internal void Run()
        {
            while (queue.Count > 0)
            {
                queue.Dequeue()();
            }
        }
    }

    internal static class Xaml
    {
        internal static void Load(object root)
        {
            Type type = root.GetType();
            Fill(root, XElement.Load(type.Assembly.GetManifestResourceStream(type.FullName + ".xaml")), root, null);
        }

        internal static object Create(XElement element, object root, object item)
        {
            string name = element.Name.LocalName;
            string[] clr = element.Name.NamespaceName.Replace("clr-namespace:", "").Split(";assembly=");
            Type type = clr[0].StartsWith("http:") ? Array.Find(typeof(Xaml).Assembly.GetTypes(), t => t.Name == name)
                : clr.Length == 1 ? root.GetType().Assembly.GetType(clr[0] + "." + name) : Type.GetType(clr[0] + "." + name + ", " + clr[1]);
            object obj = Activator.CreateInstance(type);
            Fill(obj, element, root, item);
            return obj;
        }

        private static void Fill(object obj, XElement element, object root, object item)
        {
            Type type = obj.GetType();
            foreach (XAttribute attribute in element.Attributes())
            {
                if (attribute.IsNamespaceDeclaration || attribute.Name.Namespace != XNamespace.None)
                {
                    continue;
                }
                EventInfo handler = type.GetEvent(attribute.Name.LocalName);
                PropertyInfo property = type.GetProperty(attribute.Name.LocalName);
                if (handler != null)
                {
                    handler.AddEventHandler(obj, Delegate.CreateDelegate(handler.EventHandlerType, root, attribute.Value));
                }
                else
                {
                    property.SetValue(obj, Value(attribute.Value, property.PropertyType, root, item));
                }
            }
            if (obj is DataTemplate template)
            {
                template.Content = (XElement)element.FirstNode;
                template.Root = root;
                return;
            }
            foreach (XElement child in element.Elements())
            {
                string[] name = child.Name.LocalName.Split('.');
                if (name.Length == 2)
                {
                    IDictionary resources = (IDictionary)type.GetProperty(name[1]).GetValue(obj);
                    foreach (XElement resource in child.Elements())
                    {
                        resources.Add(resource.Attribute(XName.Get("Key", "http://schemas.microsoft.com/winfx/2006/xaml")).Value, Create(resource, root, item));
                    }
                }
                else if (obj is UserControl control)
                {
                    control.Content = (FrameworkElement)Create(child, root, item);
                }
                else
                {
                    ((Grid)obj).Children.Add((FrameworkElement)Create(child, root, item));
                }
            }
        }

        private static object Value(string text, Type type, object root, object item)
        {
            string[] words = text.Trim('{', '}').Split(' ');
            if (!text.StartsWith("{"))
            {
                return Convert.ChangeType(text, type);
            }
            if (words[0] == "StaticResource")
            {
                object value;
                // StaticResource looks only in the root object's Resources and then the
                // application's, with no walk up through the enclosing elements as Silverlight
                // does; a key found in neither throws KeyNotFoundException.
                Dictionary<string, object> resources = (Dictionary<string, object>)root.GetType().GetProperty("Resources").GetValue(root);
                return resources.TryGetValue(words[1], out value) ? value : Application.Current.Resources[words[1]];
            }
            // A binding on any property not of type Binding is read once from the item at load and
            // never updated afterwards, unlike Silverlight, where a binding follows changes in its
            // source.
            Binding binding = new Binding(words[1]);
            return type == typeof(Binding) ? binding : binding.Read(item);
        }
    }
}

namespace System.Windows.Controls
{
    public class UserControl : FrameworkElement
    {
        public FrameworkElement Content { get; set; }

        protected void InitializeComponent()
        {
            Xaml.Load(this);
        }

        public override string ToString()
        {
            return Content.ToString();
        }
    }

    public class Grid : FrameworkElement
    {
        public List<FrameworkElement> Children { get; } = new List<FrameworkElement>();
        /// <summary>
        /// Background is a plain string here, where Silverlight's Grid takes a Brush.
        /// </summary>
        public string Background { get; set; }

        public override string ToString()
        {
            return string.Concat(Children);
        }
    }

    public class TextBlock : FrameworkElement
    {
        public string Text { get; set; }

        public override string ToString()
        {
            return Text;
        }
    }
}

namespace System.Windows.Data
{
    public class Binding
    {
        public Binding(string path)
        {
            Path = path;
        }

        public string Path { get; set; }

        public object Read(object item)
        {
            return item.GetType().GetProperty(Path).GetValue(item);
        }
    }
}

namespace System.Windows.Automation
{
    public enum ToggleState
    {
        Off,
        On,
        Indeterminate
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    public class HtmlWindow
    {
        /// <summary>
        /// Eval writes the script text to standard error instead of running it in the browser page
        /// as Silverlight does.
        /// </summary>
        public void Eval(string code)
        {
            Console.Error.WriteLine(code);
        }
    }
}

// Stand-in for the XamMenu control library, which no registry here serves.
// It holds only what XamMenuRequirements calls, and hands the work on to WPF's own Menu and MenuItem.
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.infragistics.com/xaml", "Infragistics.Controls.Menus")]
[assembly: ThemeInfo(ResourceDictionaryLocation.None, ResourceDictionaryLocation.SourceAssembly)]

namespace Infragistics.Controls.Menus
{
    /// <summary>
    /// A menu bar whose items are XamMenuItems laid out in a horizontal StackPanel.
    /// </summary>
    public class XamMenu : Menu
    {
        static XamMenu()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            ItemsPanelProperty.OverrideMetadata(typeof(XamMenu), new FrameworkPropertyMetadata(new ItemsPanelTemplate(panel)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new XamMenuItem();
        }
    }

    /// <summary>
    /// A menu item whose children are XamMenuItems too, shown in its template's Popup named "Popup".
    /// </summary>
    public class XamMenuItem : MenuItem
    {
        static XamMenuItem()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(XamMenuItem), new FrameworkPropertyMetadata(typeof(XamMenuItem)));
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new XamMenuItem();
        }
    }
}

namespace Infragistics.Windows
{
    public static class Utilities
    {
        /// <summary>
        /// Returns the first FrameworkElement named name in parent's visual tree, or null when there is none.
        /// </summary>
        public static FrameworkElement GetDescendantFromName(DependencyObject parent, string name)
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(parent); i++)
            {
                var child = VisualTreeHelper.GetChild(parent, i);
                var element = child as FrameworkElement;
                if (element != null && element.Name == name)
                    return element;
                element = GetDescendantFromName(child, name);
                if (element != null)
                    return element;
            }
            return null;
        }
    }
}

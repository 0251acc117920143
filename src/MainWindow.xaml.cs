using Infragistics.Controls.Menus;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Interactivity;
using System.Windows.Media;

using System.Windows.Media.Media3D;


namespace XamMenuRequirements
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();
        }

        /// <summary>
        /// When MenuItem is loaded into the visual tree, attach MenuItemShiftChildren to the behaviors collection.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMenuItemLoaded(object sender, RoutedEventArgs e)
        {
            var behaviors = Interaction.GetBehaviors(sender as DependencyObject);
            // Loaded can fire again for the same item, so the behavior is added only when none of
            // this type is attached. Without this check, each load would stack another behavior.
            if (behaviors.Where(b => b.GetType() == typeof(MenuItemShiftChildren)).FirstOrDefault() == null)
                behaviors.Add(new MenuItemShiftChildren());
        }
    }

    /// <summary>
    /// A classic menu bound view model.
    /// </summary>
    public class MyMenuItem
    {
        #region Private members

        string menuName;
        ObservableCollection<MyMenuItem> childMenus;

        #endregion Private members

        #region Public methods

        /// <summary>
        /// Get/Set the menu's name.
        /// </summary>
        public string MenuName
        {
            get { return menuName; }
            set { menuName = value; }
        }

        /// <summary>
        /// Get/Set the list of children.
        /// </summary>
        public ObservableCollection<MyMenuItem> ChildMenus
        {
            get { return childMenus; }
            set { childMenus = value; }
        }
        #endregion Public methods
    }

    /// <summary>
    /// Our bindable view model items.
    /// </summary>
    public class MenuItemsCollection : ObservableCollection<MyMenuItem>
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public MenuItemsCollection()
        {
            this.Add(new MyMenuItem { MenuName = "File", ChildMenus = new ObservableCollection<MyMenuItem>() });
            this.Add(new MyMenuItem { MenuName = "Edit", ChildMenus = new ObservableCollection<MyMenuItem>() });

            // Index 0 is "File" and index 1 is "Edit", following the order of the Add calls above.
            this[0].ChildMenus.Add(new MyMenuItem { MenuName = "New" });
            this[0].ChildMenus.Add(new MyMenuItem { MenuName = "Open" });
            this[0].ChildMenus.Add(new MyMenuItem { MenuName = "Save" });
            this[0].ChildMenus.Add(new MyMenuItem { MenuName = "Close" });

            this[1].ChildMenus.Add(new MyMenuItem { MenuName = "Copy" });
            this[1].ChildMenus.Add(new MyMenuItem { MenuName = "Paste" });
            this[1].ChildMenus.Add(new MyMenuItem { MenuName = "Cut" });
        }
        #endregion Constructor
    }

    /// <summary>
    /// A behavior attached to XamMenuItem
    /// </summary>
    public class MenuItemShiftChildren : Behavior<XamMenuItem>
    {
        #region Private members

        /// <summary>
        /// Holds a reference to the child items Popup control.
        /// </summary>
        private Popup _menuPopup;

        /// <summary>
        /// Holds a reference to the parent XamMenu.
        /// </summary>
        private XamMenu _parentMenu;
        #endregion Private members

        #region Base class overrides
        /// <summary>
        /// Find the child items Popup and hook its Opened event, or wait until the MenuItem is loaded.
        /// </summary>
        protected override void OnAttached()
        {
            base.OnAttached();
            // The template may not be applied yet when the behavior attaches, so the lookup can
            // return null. In that case the hookup waits for Loaded.
            _menuPopup = (Popup)Infragistics.Windows.Utilities.GetDescendantFromName(this.AssociatedObject, "Popup");
            if (_menuPopup != null)
                _menuPopup.Opened += _menuPopup_Opened;
            else
                this.AssociatedObject.Loaded += AssociatedObject_Loaded;
        }
        #endregion Base class overrides

        /// <summary>
        /// When this MenuItem is loaded, init and set the popup handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void AssociatedObject_Loaded(object sender, RoutedEventArgs e)
        {
            // The lookup runs again here because the template is applied by now. If no element
            // named "Popup" exists, the item is left unshifted.
            _menuPopup = (Popup)Infragistics.Windows.Utilities.GetDescendantFromName(this.AssociatedObject, "Popup");

            if (_menuPopup != null)
            {
                // Loaded can fire more than once, for example after an item is re-added to the
                // tree, so the handler is removed before it is added and stays hooked only once.
                _menuPopup.Opened -= _menuPopup_Opened;
                _menuPopup.Opened += _menuPopup_Opened;
            }
        }

        /// <summary>
        /// Move the popup left to align to the parent MenuItem:
        /// http://msdn.microsoft.com/en-us/library/system.windows.media.visualtreehelper.getparent(v=vs.110).aspx
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _menuPopup_Opened(object sender, EventArgs e)
        {
            // This cast assumes the item's direct visual parent is a StackPanel, and it throws
            // InvalidCastException for any other panel. The offset is measured in that panel's
            // coordinates.
            var parent = (StackPanel)VisualTreeHelper.GetParent(this.AssociatedObject);
            GeneralTransform childOffset = this.AssociatedObject.TransformToVisual(parent);
            Point offset = childOffset.Transform(new Point(0, 0));
            // Cancels the item's X offset inside its panel so the dropdown's left edge lines up
            // with the panel's left edge. For example, an item 60 units from the panel's start
            // gets a HorizontalOffset of -60. Because the offset is set on every Opened event, it
            // follows any change in item widths.
            _menuPopup.HorizontalOffset = -offset.X;
        }

    }
}

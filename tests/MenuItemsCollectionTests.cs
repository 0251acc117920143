/*
 * Checks that a new MenuItemsCollection holds File and Edit menus, each with its expected child
 * names in order, and that no child has children of its own.
 */
using System.Linq;
using Xunit;

namespace XamMenuRequirements.Tests
{
    public class MenuItemsCollectionTests
    {
        [Fact]
        public void HoldsFileAndEditWithTheirChildren()
        {
            var menus = new MenuItemsCollection();

            // Assert.Equal compares the sequences item by item, so order counts as well as names.
            Assert.Equal(new[] { "File", "Edit" }, menus.Select(m => m.MenuName));
            Assert.Equal(new[] { "New", "Open", "Save", "Close" }, menus[0].ChildMenus.Select(m => m.MenuName));
            Assert.Equal(new[] { "Copy", "Paste", "Cut" }, menus[1].ChildMenus.Select(m => m.MenuName));
            // A leaf must have ChildMenus set to null, so an empty collection would fail this
            // check.
            Assert.All(menus.SelectMany(m => m.ChildMenus), child => Assert.Null(child.ChildMenus));
        }
    }
}

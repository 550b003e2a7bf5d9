/*
 * Checks by reflection that every concrete form and user control has a designer layout with a
 * size, and that every resource string is non-empty and has exactly the format placeholders its
 * callers pass.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Resources;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ixtedex.Mobile.App.Resources;
using Xunit;

namespace Ixtedex.Mobile.App.Tests
{
    public class ViewTests
    {
        [Fact]
        public void EveryScreenFindsItsLayoutAndEveryStringIsThere()
        {
            var screens = typeof(IxtedexMobileAppMainForm).Assembly.GetTypes()
                .Where(t => !t.IsAbstract && (typeof(Form).IsAssignableFrom(t) || typeof(UserControl).IsAssignableFrom(t))).ToList();
            // The lower bound makes the test fail if type scanning finds too few screens, instead
            // of passing on none.
            Assert.True(screens.Count >= 28);
            foreach (Type screen in screens)
            {
                ResourceSet layout = new ComponentResourceManager(screen).GetResourceSet(CultureInfo.InvariantCulture, true, false);
                Assert.True(layout != null, screen.Name + " has no layout");
                Assert.True(layout.GetObject("$this.Size") != null || layout.GetObject("$this.ClientSize") != null, screen.Name);
            }

            // Maps a string's name to how many arguments it is formatted with; any other string
            // takes none.
            var arguments = new[] { "AreYouSureSubmit:1", "AreYouSureSubmitInventory:2", "AreYouSureSubmitInventoryOthers:1",
                "ManageDeliveryBoxText:2", "ManageDeliveryBoxTextOK:2", "ScanInProgress:3", "ScanInProgressNumberOfItems:1", "VoucherAPI:2" }
                .ToDictionary(c => c.Split(':')[0], c => int.Parse(c.Split(':')[1]));
            foreach (PropertyInfo property in typeof(IxtedexResources).GetProperties(BindingFlags.Public | BindingFlags.Static).Where(p => p.PropertyType == typeof(string)))
            {
                string text = (string)property.GetValue(null, null);
                Assert.False(string.IsNullOrEmpty(text), property.Name);
                int count = arguments.ContainsKey(property.Name) ? arguments[property.Name] : 0;
                var placeholders = Regex.Matches(text, @"\{(\d+)").Cast<Match>().Select(m => int.Parse(m.Groups[1].Value)).Distinct().ToList();
                // Distinct indices must be exactly 0 to count-1: with count 2, {0}{1} passes while
                // {0}{2} fails because 2 is not below 2.
                Assert.True(placeholders.Count == count && placeholders.All(p => p < count), property.Name);
                // string.Format throws on malformed braces, failing the test.
                string.Format(text, Enumerable.Range(0, count).Select(i => (object)i).ToArray());
            }
        }
    }
}

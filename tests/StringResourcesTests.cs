/*
 * Checks StringResources with xUnit. Each public static string property must give non-empty text,
 * templates must keep their placeholders, and lookups must follow the chosen culture. Tests that
 * change StringResources.Culture or CurrentUICulture sit in one collection with parallel runs
 * disabled, because other tests read the same settings. They restore both values in a finally
 * block.
 */
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Google.Play.Games.Service.Resources.Tests {
    public class StringResourcesTests {

        [Fact]
        public void EveryPropertyReturnsItsText() {
            var properties = typeof(StringResources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string)).ToList();
            // Pins the number of string properties, so adding or removing a resource key needs
            // this count changed too.
            Assert.Equal(335, properties.Count);
            foreach (var property in properties) {
                // The property name is the failure message, so a blank entry is reported by its
                // key.
                Assert.False(string.IsNullOrEmpty((string)property.GetValue(null)), property.Name);
            }
            Assert.Equal("Cancel", StringResources.DialogCancelText);
        }

        [Fact]
        public void TemplateIsReturnedUnformatted() {
            Assert.Equal("Choose {0}", StringResources.FilePickerDialogTitleFormat);
        }

        [Fact]
        public void ResourceManagerServesDirectLookups() {
            Assert.Equal("Exit", StringResources.ResourceManager.GetString("TrayIconExitItem"));
            // An unknown key yields null rather than throwing.
            Assert.Null(StringResources.ResourceManager.GetString("NoSuchKey"));
        }
    }

    /// <summary>
    /// Keeps this collection from running alongside other test classes while it swaps the cultures
    /// that every lookup reads.
    /// </summary>
    [CollectionDefinition("Culture", DisableParallelization = true)]
    public class CultureCollection {
    }

    [Collection("Culture")]
    public class StringResourcesCultureTests {

        [Fact]
        public void CulturePicksTranslationAndFallsBack() {
            var uiCulture = CultureInfo.CurrentUICulture;
            try {
                StringResources.Culture = new CultureInfo("de-AT");
                Assert.Equal("Abbrechen", StringResources.DialogCancelText);
                // No translation reaches this key, so the neutral text comes back.
                Assert.Equal("Try again", StringResources.TryAgainButtonText);

                // With Culture null, lookups use the current UI culture instead.
                StringResources.Culture = null;
                CultureInfo.CurrentUICulture = new CultureInfo("de");
                Assert.Equal("Beenden", StringResources.TrayIconExitItem);
                CultureInfo.CurrentUICulture = CultureInfo.InvariantCulture;
                Assert.Equal("Exit", StringResources.TrayIconExitItem);

                var manager = StringResources.ResourceManager;
                // With tryParents false, only entries stored in the German set itself are
                // enumerated, not the neutral keys it would fall back to.
                var german = manager.GetResourceSet(new CultureInfo("de"), true, false);
                foreach (System.Collections.DictionaryEntry entry in german) {
                    var neutral = manager.GetString((string)entry.Key, CultureInfo.InvariantCulture);
                    Assert.Equal(Placeholders(neutral), Placeholders((string)entry.Value));
                }
            }
            finally {
                StringResources.Culture = null;
                CultureInfo.CurrentUICulture = uiCulture;
            }
        }

        /// <summary>
        /// Sorting makes the check ignore placeholder order. For example, "{1} von {0}" and "{0} of
        /// {1}" both give {0},{1}. Duplicates are kept, so the counts must match too.
        /// </summary>
        private static string[] Placeholders(string text) {
            return Regex.Matches(text, @"\{\d+\}").Select(m => m.Value).OrderBy(v => v).ToArray();
        }
    }
}

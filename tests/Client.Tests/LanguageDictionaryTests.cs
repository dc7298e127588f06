using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using Xunit;

namespace Client.Tests
{
    public class LanguageDictionaryTests
    {
        private static readonly XNamespace Xaml = "http://schemas.microsoft.com/winfx/2006/xaml";

        [Fact]
        public void EachLanguageDictionaryHoldsExactlyTheKeysLangUnitReads()
        {
            var baseDir = AppDomain.CurrentDomain.BaseDirectory;
            // Only keys written literally as dictionary["Key"] are counted; a key built any other
            // way is not seen by this scan.
            var read = Directory.GetFiles(Path.Combine(baseDir, "LangUnit"), "*.cs", SearchOption.AllDirectories)
                .SelectMany(f => Regex.Matches(File.ReadAllText(f), "dictionary\\[\"(\\w+)\"\\]").Cast<Match>())
                .Select(m => m.Groups[1].Value)
                .Distinct()
                .OrderBy(k => k, StringComparer.Ordinal)
                .ToList();
            // Fails if the scan found no LangUnit sources in the output folder, instead of
            // comparing against an empty list.
            Assert.True(read.Count > 400, "LangUnit reads " + read.Count + " keys");

            foreach (var language in new[] { "zh-CN", "en-US" })
            {
                var entries = XDocument.Load(Path.Combine(baseDir, "Language", language + ".xaml")).Root.Elements().ToList();
                // x:Key lives in the XAML namespace, not in the element's default namespace.
                var keys = entries.Select(e => (string)e.Attribute(Xaml + "Key")).ToList();

                // A duplicate key would pass the comparison below once the keys are sorted, so
                // duplicates are checked separately.
                Assert.Equal(keys.Count, keys.Distinct().Count());
                // Both sides are sorted ordinally, so every key read must be defined, and nothing
                // more.
                Assert.Equal(read, keys.OrderBy(k => k, StringComparer.Ordinal).ToList());
                Assert.All(entries, e => Assert.False(string.IsNullOrWhiteSpace(e.Value), language + ": " + e.Attribute(Xaml + "Key").Value));
            }
        }
    }
}

using System;
using System.IO;
using TortaTec;
using Xunit;

namespace Client.Tests
{
    // The folder picker of Client.Controls, on a temporary folder.
    public class ControlsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pick-" + Guid.NewGuid().ToString("N"));

        public ControlsTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "Reports"));
            Directory.CreateDirectory(Path.Combine(_dir, ".cache"));
            // Marked hidden explicitly, so the node must leave .cache out.
            File.SetAttributes(Path.Combine(_dir, ".cache"), FileAttributes.Directory | FileAttributes.Hidden);
            // A file next to the folders, which must not be listed because only subfolders count.
            File.WriteAllText(Path.Combine(_dir, "plan.docx"), "x");
        }

        public void Dispose() => Directory.Delete(_dir, true);

        [Fact]
        public void FolderTreeNodeListsItsVisibleSubfoldersOnly()
        {
            var node = new BrowserModel { FileName = "pick", FullName = _dir, Type = FolderBrowserModelType.Directory };

            var child = Assert.Single(node.Children);

            Assert.Equal("Reports", child.FileName);
            Assert.Equal(Path.Combine(_dir, "Reports"), child.FullName);
            // Reports holds nothing, so its own child list is empty.
            Assert.Empty(child.Children);
        }
    }
}

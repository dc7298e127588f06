using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using TortaTec;
using TortaTec.Common;
using Xunit;

namespace Client.Tests
{
    // The folder and file pickers of Client.Controls, on a temporary folder.
    public class ControlsTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "pick-" + Guid.NewGuid().ToString("N"));

        public ControlsTests()
        {
            Directory.CreateDirectory(Path.Combine(_dir, "Reports"));
            Directory.CreateDirectory(Path.Combine(_dir, ".cache"));
            File.SetAttributes(Path.Combine(_dir, ".cache"), FileAttributes.Directory | FileAttributes.Hidden);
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
            Assert.Empty(child.Children);
        }

        [Fact]
        public void ChosenFilesAreCopiedWithoutTheirListenersAndStayApartFromTheOriginals()
        {
            var chosen = new BrowserModel { FileName = "plan.docx", FullName = Path.Combine(_dir, "plan.docx"), Type = FolderBrowserModelType.DOCX, IsSelected = true };
            var raised = 0;
            chosen.PropertyChanged += (sender, e) => raised++;
            var results = new List<BrowserModel> { chosen, chosen };

            var copy = Extensions.DeepCopy(results);

            Assert.NotSame(results, copy);
            Assert.NotSame(chosen, copy[0]);
            Assert.Same(copy[0], copy[1]);
            Assert.Equal(new[] { "plan.docx", chosen.FullName }, new[] { copy[0].FileName, copy[0].FullName });
            Assert.Equal(FolderBrowserModelType.DOCX, copy[0].Type);
            Assert.True(copy[0].IsSelected);
            copy[0].FileName = "renamed";
            Assert.Equal("plan.docx", chosen.FileName);
            Assert.Equal(0, raised);
        }
    }
}

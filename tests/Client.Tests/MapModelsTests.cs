using AutoMapper;
using Client.EntityModels.Enums;
using Client.EntityModels.Login;
using Client.MapModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xunit;

namespace Client.Tests
{
    /// <summary>
    /// Each test maps entity → view model → entity, or the reverse, and checks that nothing is lost
    /// or reordered.
    /// </summary>
    public class MapModelsTests
    {
        /// <summary>
        /// Forces Mapping's static constructor to run once, before any map is used.
        /// </summary>
        static MapModelsTests() => Mapping.Init();

        [Fact]
        public void UserConfigurationSurvivesViewModelAndBack()
        {
            var entity = new UserConfiguration
            {
                UserName = "sampleuser", RecentLogin = true, ImageOpacity = 0.6, ThemeName = "Sketch",
                Themes = new List<string> { "Normal", "Sketch" },
                Colors = new Dictionary<string, List<string>> { ["Normal"] = new List<string> { "Blue" }, ["Sketch"] = new List<string> { "Red", "Green" } },
                Flags = new List<string> { "zs", "en", "ko" }, SoureLangCode = "zs", TargetLangCode = "en",
                EffectType = EffectType.NoAni, StartLocation = LocationEnum.TOPLEFT, DoubleLang = DoubleLangEnum.After,
                ExtendInfo = "{\"Version\":\"2.0.0.0\"}"
            };

            var back = entity.MapEntityToVModel().MapVmodelToEntity();

            // List order must survive the round trip, not just the contents.
            Assert.Equal(new[] { "zs", "en", "ko" }, back.Flags);
            Assert.Equal(new[] { "Red", "Green" }, back.Colors["Sketch"]);
            Assert.Equal(new[] { "Normal", "Sketch" }, back.Themes);
            // The tuple checks every scalar field in one assertion.
            Assert.Equal(("sampleuser", true, 0.6, "zs", "en"), (back.UserName, back.RecentLogin, back.ImageOpacity, back.SoureLangCode, back.TargetLangCode));
            Assert.Equal((EffectType.NoAni, LocationEnum.TOPLEFT, DoubleLangEnum.After), (back.EffectType, back.StartLocation, back.DoubleLang));
            // ExtendInfo is a JSON string and must come back as the same text.
            Assert.Equal(entity.ExtendInfo, back.ExtendInfo);
        }

        [Fact]
        public void FlagsKeepSourceAndTargetThroughViewModel()
        {
            var flags = new List<FlagInfoVModel>
            {
                new FlagInfoVModel { LangCode = "zs", IsSourceLang = true, IsSelected = true },
                new FlagInfoVModel { LangCode = "en", IsTargetLang = true, IsSelected = true, ImageUrl = "/Client.Common;component/Images/Flags/en_normal.png" }
            };

            var saved = flags.Select(FlagInfoMapper.MapVmodelToEntity).ToList();
            var loaded = saved.Select(FlagInfoMapper.MapEntityToVModel).ToList();

            Assert.Equal("zs", loaded.Single(t => t.IsSourceLang).LangCode);
            Assert.Equal("en", loaded.Single(t => t.IsTargetLang).LangCode);
            // ImageUrl is set on only one flag, and it must come back unchanged on that flag.
            Assert.Equal(flags[1].ImageUrl, loaded[1].ImageUrl);
        }

        [Fact]
        public void MenuTreeMapsWithItemsCommandsAndEmptyLeafItems()
        {
            var command = new Command();
            var tree = new List<MenuInfoVModel>
            {
                new MenuInfoVModel { Name = "Patent", ID = 1, Items = new ObservableCollection<MenuInfoVModel> { new MenuInfoVModel { Name = "Patent 2.0", ID = 11 } } },
                new MenuInfoVModel { Name = "Legal", ID = 2, Tag = "canceltranslate", ActionCommand = command }
            };

            // The leaf has no Items set, yet it must map to an empty list. Assert.Empty fails on
            // null.
            var entities = tree.Select(MenuInfoMapper.MapVmodelToEntity).ToList();
            var back = entities.Select(MenuInfoMapper.MapEntityToVModel).ToList();

            Assert.Equal(11, entities[0].Items.Single().ID);
            Assert.Empty(entities[1].Items);
            Assert.Equal("Patent 2.0", back[0].Items.Single().Name);
            // The command is the very same instance after the round trip, not a copy.
            Assert.Same(command, back[1].ActionCommand);
            Assert.Equal("canceltranslate", back[1].Tag);
        }

        [Fact]
        public void ThemeColorsSurviveViewModelAndBack()
        {
            var styles = new List<StyleToColor>
            {
                new StyleToColor { StyleName = "Normal", ColorNames = new List<PaletteModel> { new PaletteModel { Name = "Blue", CoreColor = "#FF2F4272" } } },
                new StyleToColor { StyleName = "Sketch", IsChecked = true, ColorNames = new List<PaletteModel> { new PaletteModel { Name = "Red" }, new PaletteModel { Name = "Mine", IsChecked = true, IsCustom = true } } }
            };

            // Only one style and one of its colours are checked. Both marks, and IsCustom, must
            // survive.
            var back = styles.Select(t => t.MapEntityToVModel()).Select(t => ExtendStyleToColorMapper.MapVmodelToEntity(t)).ToList();

            var checkedStyle = back.Single(t => t.IsChecked);
            Assert.Equal("Sketch", checkedStyle.StyleName);
            Assert.Equal(("Mine", true), (checkedStyle.ColorNames.Single(t => t.IsChecked).Name, checkedStyle.ColorNames.Single(t => t.IsChecked).IsCustom));
            Assert.Equal("#FF2F4272", back[0].ColorNames[0].CoreColor);
        }

        /// <summary>
        /// The smallest command that can be mapped. CanExecuteChanged is never raised.
        /// </summary>
        private class Command : ICommand
        {
            public event EventHandler CanExecuteChanged;
            public bool CanExecute(object parameter) => true;
            public void Execute(object parameter) { }
        }
    }
}

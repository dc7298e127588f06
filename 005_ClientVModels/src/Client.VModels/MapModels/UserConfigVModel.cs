/*
 * Bindable user settings: login name, password and remember flag, a domain Guid, an export path,
 * double-language and before-paragraph switches, a start location, and animation and image enable
 * flags. Every setter raises PropertyChanged only when the value changes.
 */
using Client.EntityModels.Enums;
using Prism.Mvvm;
using System;

namespace Client.MapModels
{
    public class UserConfigVModel : BindableBase
    {
        private string _UserName;
        private string _Password;
        private bool _IsRemembered;
        private Guid _DomainID;
        private string _ExportPath;
        private bool _IsDoubleLang;
        /// <summary>
        /// IsDoubleLang and IsBeforePagrah are independent flags. Nothing here ties the second to
        /// the first.
        /// </summary>
        private bool _IsBeforePagrah;
        private LocationEnum _Location;
        private bool _EnableAni;
        private bool _EnableImage;
        public string UserName { get => _UserName; set => SetProperty(ref _UserName, value); }
        public string Password { get => _Password; set => SetProperty(ref _Password, value); }
        public bool IsRemembered { get => _IsRemembered; set => SetProperty(ref _IsRemembered, value); }
        public Guid DomainID { get => _DomainID; set => SetProperty(ref _DomainID, value); }
        public string ExportPath { get => _ExportPath; set => SetProperty(ref _ExportPath, value); }
        public bool IsDoubleLang { get => _IsDoubleLang; set => SetProperty(ref _IsDoubleLang, value); }
        public bool IsBeforePagrah { get => _IsBeforePagrah; set => SetProperty(ref _IsBeforePagrah, value); }
        public LocationEnum Location { get => _Location; set => SetProperty(ref _Location, value); }
        public bool EnableAni { get => _EnableAni; set => SetProperty(ref _EnableAni, value); }
        public bool EnableImage { get => _EnableImage; set => SetProperty(ref _EnableImage, value); }
    }
}

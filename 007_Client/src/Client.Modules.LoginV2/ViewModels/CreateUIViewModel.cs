/*
 * Holds bindable state for a view that shows a list of control models, one selected color, a set
 * of color choices and a theme list. Each property with a backing field raises a change
 * notification under its own name when replaced, so bound views pick up the new value; Themes and
 * ThemeChangedCommand raise none.
 */
using Client.Common.ViewModel;
using Client.MapModels;
using Client.Modules.LoginV2.Views;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Client.Modules.LoginV2.ViewModels
{
    public class CreateUIViewModel : ViewModelBase
    {
        public CreateUIViewModel()
        {
            // Models starts with a text block model and a button model, copied into a new
            // collection; adding to or removing from it notifies through the collection itself,
            // while assigning Models again raises the Models notification.
            Models = new ObservableCollection<ControlModel>(new ObservableCollection<ControlModel>() {
             new TextBlockModel(){Name="TextBlock"},
             new ButtonModel(){Name="Button"}
            });

            ThemeChangedCommand = new RelayCommand((obj) => {

            });
        }

        private ObservableCollection<ControlModel> _models;

        public ObservableCollection<ControlModel> Models
        {
            get { return _models; }
            set { _models = value; RaisePropertyChanged("Models"); }
        }

        private ColorModel _ColorModel;

        public ColorModel ColorModel
        {
            get { return _ColorModel; }
            set { _ColorModel = value; RaisePropertyChanged("ColorModel"); }
        }
        private ObservableCollection<ColorModel> _colorModels;

        public ObservableCollection<ColorModel> ColorModels
        {
            get { return _colorModels; }
            set { _colorModels = value; RaisePropertyChanged("ColorModels"); }
        }

        public List<StyleToColor> Themes { get; set; }
        public RelayCommand ThemeChangedCommand { get; set; }
    }


    /// <summary>
    /// A selectable color entry where Checked notifies bound views on every set, but Name raises no
    /// notification, so a later change to Name does not reach an already bound view.
    /// </summary>
    public class ColorModel : ViewModelBase
    {
        private bool _checked;
        public bool Checked
        {
            get { return _checked; }
            set { _checked = value; RaisePropertyChanged("Checked"); }
        }
        public string Name { get; set; }
    }
}

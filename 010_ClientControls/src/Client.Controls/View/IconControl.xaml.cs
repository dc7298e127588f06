/*
 * Turns ten icon grids declared in the XAML into dependency properties so that other elements can
 * host them. The constructor takes each named grid out of the Border that wraps it and hands it to
 * HandleIcons, which stores it in the property that matches its Name. All the grid properties stay
 * null until InitializeComponent has built the grids and the constructor has moved them.
 * IsMouseOver2 is a separate flag that defaults to false and is not set here.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace Client.Controls.View
{
    /// <summary>
    /// IconControl.xaml 的交互逻辑
    /// </summary>
    public partial class IconControl : UserControl
    {
        /// <summary>
        /// Flag property registered with a default of false, so it reads false until something sets
        /// or binds it.
        /// </summary>
        public static readonly DependencyProperty IsMouseOver2Property =
            DependencyProperty.Register("IsMouseOver2", typeof(bool), typeof(IconControl), new PropertyMetadata(false));

        public bool IsMouseOver2
        {
            get { return (bool)GetValue(IsMouseOver2Property); }
            set { SetValue(IsMouseOver2Property, value); }
        }

        /// <summary>
        /// Registered with no metadata, so the default is null until the constructor assigns
        /// setgrid; the other grid properties below follow the same pattern.
        /// </summary>
        public static readonly DependencyProperty SetProperty
            = DependencyProperty.Register("Set", typeof(Grid), typeof(IconControl));

        public Grid Set
        {
            get { return (Grid)GetValue(SetProperty); }
            set { SetValue(SetProperty, value); }
        }

        public static readonly DependencyProperty ChangePWProperty =
            DependencyProperty.Register("ChangePW", typeof(Grid), typeof(IconControl));

        public Grid ChangePW
        {
            get { return (Grid)GetValue(ChangePWProperty); }
            set { SetValue(ChangePWProperty, value); }
        }

        public static readonly DependencyProperty DoubleLangProperty =
            DependencyProperty.Register("DoubleLang", typeof(Grid), typeof(IconControl));

        public Grid DoubleLang
        {
            get { return (Grid)GetValue(DoubleLangProperty); }
            set { SetValue(DoubleLangProperty, value); }
        }

        public static readonly DependencyProperty ExitProperty =
            DependencyProperty.Register("Exit", typeof(Grid), typeof(IconControl));

        public Grid Exit
        {
            get { return (Grid)GetValue(ExitProperty); }
            set { SetValue(ExitProperty, value); }
        }


        public static readonly DependencyProperty ShowProperty =
            DependencyProperty.Register("Show", typeof(Grid), typeof(IconControl));

        public Grid Show
        {
            get { return (Grid)GetValue(ShowProperty); }
            set { SetValue(ShowProperty, value); }
        }


        public static readonly DependencyProperty HideProperty =
            DependencyProperty.Register("Hide", typeof(Grid), typeof(IconControl));

        public Grid Hide
        {
            get { return (Grid)GetValue(HideProperty); }
            set { SetValue(HideProperty, value); }
        }

        public static readonly DependencyProperty SysProperty =
            DependencyProperty.Register("Sys", typeof(Grid), typeof(IconControl));

        public Grid Sys
        {
            get { return (Grid)GetValue(SysProperty); }
            set { SetValue(SysProperty, value); }
        }


        public static readonly DependencyProperty HistoryFileProperty =
            DependencyProperty.Register("HistoryFile", typeof(Grid), typeof(IconControl));

        public Grid HistoryFile
        {
            get { return (Grid)GetValue(HistoryFileProperty); }
            set { SetValue(HistoryFileProperty, value); }
        }

        public static readonly DependencyProperty MyMemoryProperty =
            DependencyProperty.Register("MyMemory", typeof(Grid), typeof(IconControl));

        public Grid MyMemory
        {
            get { return (Grid)GetValue(MyMemoryProperty); }
            set { SetValue(MyMemoryProperty, value); }
        }

        public static readonly DependencyProperty LangSettingProperty =
            DependencyProperty.Register("LangSetting", typeof(Grid), typeof(IconControl));

        public Grid LangSetting
        {
            get { return (Grid)GetValue(LangSettingProperty); }
            set { SetValue(LangSettingProperty, value); }
        }

        /// <summary>
        /// After InitializeComponent the grids exist and each is still the child of a Border.
        /// </summary>
        public IconControl()
        {
            InitializeComponent();

            // Every grid in this list must be the direct child of a Border in the XAML, because
            // the loop casts Parent to Border and writes its Child.
            var icons = new List<Grid>() { langsettinggrid,mymemorygrid,historyfilegrid,sysgrid,hidegrid,showgrid,exitgrid,doublelanggrid,changepwgrid,setgrid };

            icons.ForEach(icon =>
            {
                var parent = icon.Parent as Border;
                // Clearing Child removes the grid from its Border, because an element can have
                // only one logical parent; the grid must be free before it can be shown elsewhere
                // through the property.
                parent.Child = null;
                // The grid is passed on only after it is detached, so a consumer of the property
                // always gets an element that has no parent.
                HandleIcons(icon);
            });

        }

        /// <summary>
        /// Picks the property by the grid's Name, so a grid whose Name has no case is detached but
        /// not exposed.
        /// </summary>
        private void HandleIcons(Grid icon)
        {
            // Each case assigns the field whose Name it tests, so icon and the assigned field are
            // the same object.
            switch (icon.Name)
            {
          
                case "langsettinggrid":
                    LangSetting = langsettinggrid;
                    break;
               
                case "mymemorygrid":
                    MyMemory = mymemorygrid;
                    break;
  
                case "historyfilegrid":
                    HistoryFile = historyfilegrid;
                    break;

                case "sysgrid":
                    Sys = sysgrid;
                    break;

                case "hidegrid":
                    Hide= hidegrid;
                    break;
 
                case "showgrid":
                    Show = showgrid;
                    break;

                case "exitgrid":
                    Exit = exitgrid;
                    break;

                case "doublelanggrid":
                    DoubleLang= doublelanggrid;
                    break;

                case "changepwgrid":
                    ChangePW= changepwgrid;
                    break;

                case "setgrid":
                    Set = setgrid;
                    break;

            }
        }
    }
}

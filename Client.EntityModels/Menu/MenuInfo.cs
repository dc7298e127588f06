/*
 * Plain settable data for one menu entry, with no logic or checks; entries nest through Items into
 * a tree, and ActionCommand holds the ICommand to run.
 */
using System.Collections.Generic;
using System.Windows.Input;

namespace Client.EntityModels.Menu
{
    public class MenuInfo
    {
        public int ID { get; set; }
        public object Tag { get; set; }
        public string Name { get; set; }
        public string Header { get; set; }
        public string ImgUrl { get; set; }
        public bool IsChecked { get; set; }
        public bool IsTop { get; set; }
        public bool Disabled { get; set; }
        public List<MenuInfo> Items { get; set; }
        public ICommand ActionCommand { get; set; }
    }
}

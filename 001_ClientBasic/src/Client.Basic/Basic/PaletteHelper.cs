/*
 * Picks the skin names offered to the user and a default skin from the DomainType application
 * setting. The list is returned and the default comes back through the ref parameter.
 */
using System.Collections.Generic;
using System.Configuration;

namespace Client.Basic.Basic
{
    public class PaletteHelper
    {
        /// <summary>
        /// DomainType is read from the app config on each call and matched as a string. A missing
        /// key (null) or any unlisted value falls to the default branch, which offers the four
        /// standard skins with Normal preselected.
        /// </summary>
        public static List<string> GetXamls(ref string defaultName)
        {
            string skinname = ConfigurationManager.AppSettings["DomainType"];
            List<string> data = new List<string>();
            //读取配置文件
            switch (skinname)
            {
                case "10":
                    data = new List<string> { "Normal", "Green", "Purple", "Black" };
                    defaultName = "Normal";
                    break;
                case "20":
                    data = new List<string> { "Normal", "Green", "Purple", "Black" };
                    defaultName = "Normal";
                    break;
                case "30":
                    data = new List<string> { "Normal", "Green", "Purple", "Black" };
                    defaultName = "Normal";
                    break;
                case "40":
                    // In this branch and the one for 60, the list and the default name hold the
                    // same single entry.
                    data = new List<string> { "BiologicalMedicine" };
                    defaultName = "BiologicalMedicine";
                    break;
                case "50":
                    data = new List<string> { "Normal", "Green", "Purple", "Black" };
                    break;
                case "60":
                    data = new List<string> { "Patent" };
                    defaultName = "Patent";
                    break;
                default:
                    data = new List<string> { "Normal", "Green", "Purple", "Black" };
                    defaultName = "Normal";
                    break;
            }

            return data;
        }
    }
}

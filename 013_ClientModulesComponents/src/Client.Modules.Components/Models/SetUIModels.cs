using Client.Controls.Base;

namespace Client.Modules.Components.Models
{
    /// <summary>
    /// 设置窗口中“基本设置”页
    /// </summary>
    public class BasicSetUIModel : UIModel
    {
    }

    /// <summary>
    /// 设置窗口中“感官设置”页
    /// </summary>
    public class SensiorSetUIModel : UIModel
    {
    }
}

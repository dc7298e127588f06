/*
 * Base class with a Name, plus two empty subclasses that add nothing and differ only by type.
 */
namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// CreateUIViewModel列出的控件
    /// </summary>
    public class ControlModel
    {
        public string Name { get; set; }
    }

    public class TextBlockModel : ControlModel
    {
    }

    public class ButtonModel : ControlModel
    {
    }
}

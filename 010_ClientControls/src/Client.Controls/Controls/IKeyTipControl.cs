/*
 * Contract for controls that run a key-tip action, plus an orientation enum.
 */
namespace Client.Controls.Controls
{
    public interface IKeyTipControl
    {
        void ExecuteKeyTip();
    }

    public enum TransType
    {
        UpDown,
        LeftRight,
    }
}

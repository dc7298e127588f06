/*
 * Infers the primary screen's taskbar side and size from how SystemParameters.WorkArea differs
 * from the full primary screen.
 */
using System.Windows;

namespace Client.Common.Base
{
    /// <summary>
    /// 主屏幕任务栏的位置和大小（由工作区与屏幕的差得出）
    /// </summary>
    public static class TaskBarHelper
    {
        public static TaskBarLocation GetTaskBarLocation()
        {
            var workArea = SystemParameters.WorkArea;
            // The checks run in order. A positive top or left offset means top or left, and a
            // narrower work area means right. Anything else reports BOTTOM, including when no
            // space is reserved.
            if (workArea.Top > 0) return TaskBarLocation.TOP;
            if (workArea.Left > 0) return TaskBarLocation.LEFT;
            if (workArea.Width < SystemParameters.PrimaryScreenWidth) return TaskBarLocation.RIGHT;
            return TaskBarLocation.BOTTOM;
        }

        public static System.Drawing.Size getCurTaskbarSize()
        {
            var workArea = SystemParameters.WorkArea;
            // E.g. a 1920x1080 screen with a 40-high bottom bar gives (0, 40); the int casts
            // truncate fractions.
            return new System.Drawing.Size((int)(SystemParameters.PrimaryScreenWidth - workArea.Width),
                (int)(SystemParameters.PrimaryScreenHeight - workArea.Height));
        }
    }
}

/*
 * Behavior that exposes the nearest TransitionPresenter, checking the attached element first and
 * then each visual ancestor in turn.
 */
using Client.Common.Transition;
using System.Windows;
using System.Windows.Interactivity;
using System.Windows.Media;

namespace Client.Modules.LoginV2.Views
{
    /// <summary>
    /// 找到显示本视图的TransitionPresenter（视觉树中最近的上级）
    /// </summary>
    public class TpBehaviour : Behavior<FrameworkElement>
    {
        public object TransitionPresenter
        {
            // Returns null when detached or when no ancestor matches. The value is recomputed on
            // every read and raises no change notice.
            get
            {
                DependencyObject element = AssociatedObject;
                while (element != null && !(element is TransitionPresenter))
                {
                    element = VisualTreeHelper.GetParent(element);
                }
                return element;
            }
        }
    }
}

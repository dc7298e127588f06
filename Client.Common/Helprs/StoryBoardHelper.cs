/*
 * Attaches a one-shot completion callback to a storyboard.
 */
using System;
using System.Windows.Media.Animation;

namespace Client.Common.Helprs
{
    public static class StoryBoardHelper
    {
        /// <summary>
        /// storyboard完成时执行一次action，返回storyboard
        /// </summary>
        public static Storyboard CompletedAction(Storyboard storyboard, Action action)
        {
            // The handler is declared before it is assigned so it can unsubscribe itself; removing
            // it first keeps a restarted storyboard from running action again.
            EventHandler completed = null;
            completed = (sender, e) =>
            {
                storyboard.Completed -= completed;
                action();
            };
            storyboard.Completed += completed;
            return storyboard;
        }
    }
}

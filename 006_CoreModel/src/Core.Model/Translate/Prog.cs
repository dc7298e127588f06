using System;
using Lib.Base;

namespace Core.Model
{
    /// <summary>
    /// Reports the progress of a job made of steps T. Each report is a job node (Name = step, Percent) whose Child is
    /// the step node (Name = step, Percent, Child = what the step is waiting on). A step that runs part N of several
    /// has an item node (Index = N) between the step node and the part's own report.
    /// The callback may be null: then nothing is reported.
    /// </summary>
    public static class Prog
    {
        public static void Set<T>(this Action<StepInfo<T>> cb, T step, double percent)
        {
            cb?.Invoke(Job(step, percent, null));
        }

        public static void Set<T>(this Action<StepInfo<T>> cb, T step, StepInfo child)
        {
            cb?.Invoke(Job(step, child.Percent, child));
        }

        public static void Set<T>(this Action<StepInfo<T>> cb, T step, int index, StepInfo child)
        {
            cb.Set(step, new StepInfo { Index = index, Percent = child.Percent, Child = child });
        }

        /// <summary>
        /// The step of a merge-translate job while its parts are translated: one part, or several split parts.
        /// </summary>
        public static CS_MergeTranslateStep Get_CS_MergeTranslateStep(this int splitCount)
        {
            return splitCount > 1 ? CS_MergeTranslateStep.BeginTranslateNOSplit : CS_MergeTranslateStep.CS_TranslateSteps;
        }

        private static StepInfo<T> Job<T>(T step, double percent, StepInfo child)
        {
            var stepNode = new StepInfo<T> { Name = step, Percent = percent };
            ((StepInfo)stepNode).Child = child;
            return new StepInfo<T> { Name = step, Percent = percent, Child = stepNode };
        }
    }
}

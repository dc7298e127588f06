using System;
using Core.Model;
using Lib.Base;
using Xunit;

namespace Core.Tests
{
    // The progress of ClientManager's merge-translate job, built with Prog and read the way
    // TranslateCircleViewModel.ClientManager_Progress and the file export read it.
    public class ProgTests
    {
        /// <summary>
        /// The last report the callback received.
        /// </summary>
        private StepInfo<CS_MergeTranslateStep> _seen;

        private void Seen(StepInfo<CS_MergeTranslateStep> e) => _seen = e;

        [Fact]
        public void SplitPartReportCarriesStepIndexAndThePartsOwnStep()
        {
            Action<StepInfo<CS_MergeTranslateStep>> cb = Seen;
            // Three parts count as split, so they report under BeginTranslateNOSplit. One part
            // reports under CS_TranslateSteps.
            var mStep = 3.Get_CS_MergeTranslateStep();
            Action<StepInfo<CS_TranslateStep>> part = e => cb?.Set(mStep, 1, e);

            // A server report as it arrives through JSON (the step as a plain number).
            part(new StepInfo { Name = 0L, Percent = 40 }.To<CS_TranslateStep>());
            Assert.Equal(CS_MergeTranslateStep.BeginTranslateNOSplit, _seen.Child.Name);
            var childS = _seen.Child.Child.To<CS_TranslateStep>();
            // The part's index, 1, is carried beside the part's own step.
            Assert.Equal(1, childS.Index);
            Assert.Equal(CS_TranslateStep.TS_TranslateStep, childS.Child.Name);
            Assert.Equal(40, _seen.Child.Child.Percent);
            // With this single report the overall percent equals the part's 40.
            Assert.Equal("40", _seen.Percent.ToString("F0"));

            // The client's own download report of the same part.
            part.Set(CS_TranslateStep.ToClient, 75.4);
            Assert.Equal(CS_TranslateStep.ToClient, _seen.Child.Child.To<CS_TranslateStep>().Child.Name);
            Assert.Equal("75", _seen.Percent.ToString("F0"));
        }

        [Fact]
        public void OnlySeveralPartsAreReportedAsSplit()
        {
            Assert.Equal(CS_MergeTranslateStep.CS_TranslateSteps, 1.Get_CS_MergeTranslateStep());
            Assert.Equal(CS_MergeTranslateStep.BeginTranslateNOSplit, 2.Get_CS_MergeTranslateStep());
        }

        [Fact]
        public void OtherStepsAreNotSplitReportsAndANullCallbackIsQuiet()
        {
            Action<StepInfo<CS_MergeTranslateStep>> cb = Seen;
            // Steps other than the split one keep their child report as given.
            cb.Set(CS_MergeTranslateStep.CS_PreTranslateStep, new StepInfo<CS_PreTranslateStep> { Name = CS_PreTranslateStep.Split, Percent = 100 });
            Assert.NotEqual(CS_MergeTranslateStep.BeginTranslateNOSplit, _seen.Child.Name);
            Assert.Equal(CS_PreTranslateStep.Split, _seen.Child.Child.To<CS_PreTranslateStep>().Name);

            cb.Set(CS_MergeTranslateStep.Finish, 100);
            Assert.Equal(CS_MergeTranslateStep.Finish, _seen.Child.Name);
            Assert.Null(_seen.Child.Child);
            Assert.Equal(100, _seen.Percent);

            // Set on a null callback must do nothing and never throw, for each overload.
            cb = null;
            cb.Set(CS_MergeTranslateStep.Finish, 100);
            cb.Set(CS_MergeTranslateStep.CS_MergeFileStep, new StepInfo<CS_MergeFileStep>());
            cb.Set(CS_MergeTranslateStep.BeginTranslateNOSplit, 0, new StepInfo<CS_TranslateStep>());
        }
    }
}

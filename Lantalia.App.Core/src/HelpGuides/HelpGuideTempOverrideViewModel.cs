/*
 * Builds a help guide of three tutorial videos for the temperature picker and sends an analytics
 * event for each user step through it. LoadGuideData creates three guide entries, maps each to a
 * HelpVideoCellViewModel numbered 0, 1 and 2, and then assigns Items, which also sets MaxCount. It
 * then sets HasNoData and ErrorText and marks the current cell as playing. Setting CurrentIndex,
 * closing and finishing each send an event with the same parameter set, built from the current
 * index and language.
 */
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core.Resources.LocalStrings;
using static Lantalia.App.Core.Resources.TrackingParams.Shared;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core.HelpGuides
{
    public class HelpGuideTempOverrideViewModel : HelpGuideBaseViewModel
    {
        #region Private members

        private bool _hasNoData;
        private List<HelpVideoCellViewModel> _items;

        #endregion

        public override int CurrentIndex 
        {
            get => base.CurrentIndex;
            // The base value is stored before tracking, so the event's "Selected Video Position"
            // reports the new index. An event is sent on every assignment, even if the value is
            // unchanged.
            set
            {
                base.CurrentIndex = value;
                TrackTemperaturePickerTutorialViewEvent("Select Temperature Picker Tutorial Video");
            }
        }

        public HelpGuideTempOverrideViewModel(IBaseIoCContainer baseIoCContainer) : base(baseIoCContainer)
        {
        }

        #region Properties

        public bool HasNoData
        {
            get { return _hasNoData; }
            set { SetProperty(ref _hasNoData, value); }
        }

        public List<HelpVideoCellViewModel> Items 
        { 
            get => _items;
            // The list must not be null, because the setter reads its Count to set MaxCount. A
            // bound view learns of the new list only through the RaisePropertyChanged call at the
            // end.
            set
            { 
                _items = value;
                MaxCount = _items.Count;
                RaisePropertyChanged(() => Items);
            }
        }

        #endregion

        #region Commands

        public override MvxCommand CloseCommand
        {
            // Each read of the property returns a new command. FinishCommand below does the same
            // with a different event name, and both close this view model after tracking.
            get
            {
                return new MvxCommand(() =>
                {
                    TrackTemperaturePickerTutorialViewEvent("Close Temperature Picker Tutorial");

                    NavigationService.Close(this);
                });
            }
        }

        public override MvxCommand FinishCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    TrackTemperaturePickerTutorialViewEvent("Finish Temperature Picker Tutorial");

                    NavigationService.Close(this);
                });
            }
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Marks only the cell at CurrentIndex as playing. This relies on Items holding at least
        /// CurrentIndex + 1 cells.
        /// </summary>
        public override void StartVideo()
        {
            this.Items[CurrentIndex].IsPlayingVideo = true;
        }

        protected override void LoadGuideData()
        {
            var helpTextItems = new List<HelpVideoCellViewModel>();

            this.helpGuideItems = new List<HelpGuideModel>
            {
                new HelpGuideModel
                {
                    VideoFileName = "temppickerstep1.mp4",
                    HelpText = LocalStrings.HelpGuideMessageTapAbove
                    
                }, 
                new HelpGuideModel
                {
                    VideoFileName = "temppickerstep2.mp4",
                    HelpText = LocalStrings.HelpGuideMessageTapBelow
                }, 
                new HelpGuideModel
                {
                    VideoFileName = "temppickerstep3.mp4",
                    HelpText = LocalStrings.HelpGuideMessagePressAndHold
                }
            };

            // The counter gives each cell its position in the list. The three guide entries become
            // cells with Index 0, 1 and 2.
            var i = 0;

            foreach (var helpGuideItem in this.helpGuideItems)
            {
                var helpCell = new HelpVideoCellViewModel
                {
                    Index = i,
                    VideoFilename = helpGuideItem.VideoFileName,
                    IsPlayingVideo = false,
                    ErrorMessageText = string.Empty
                };

                helpTextItems.Add(helpCell);

                i++;
            }
            
            // Runs after helpGuideItems is filled and before Items is assigned.
            base.LoadGuideData();

            Items = helpTextItems;

            // With the three fixed entries, HasNoData is false, so ErrorText becomes empty.
            HasNoData = Items.Count == 0;
            ErrorText = HasNoData ? LocalStrings.GenericErrorUpdating : string.Empty;

            // Playback starts on the cell at the current index as soon as the data is loaded.
            this.StartVideo();
        }

        #endregion

        private void TrackTemperaturePickerTutorialViewEvent(string eventName)
        {
            var parameters = this.GetTemperaturePickerTutorialViewEventParameters();

            AppAnalyticsService.TrackEvent(eventName, parameters);
        }

        /// <summary>
        /// The position is 1-based. With CurrentIndex 2, the value is "3".
        /// </summary>
        private Dictionary<string, string> GetTemperaturePickerTutorialViewEventParameters()
        {
            return new Dictionary<string, string>
            {
                { "Selected Video Position",  $"{CurrentIndex + 1}" },
                { "View", "Temperature Picker Tutorial" },
                { "Language", Values.Language }
            };
        }
    }
}

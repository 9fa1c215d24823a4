/*
 * Drives a paged help guide that shows one instruction text and one video per page, taken from
 * helpGuideItems. The constructor creates an empty list and calls LoadGuideData, whose base
 * version counts the items and shows page 0; pages only exist if an override fills the list first.
 * The next and previous commands move CurrentIndex and copy the matching item into InstructionText
 * and VideoFileName. On the last page the next command runs the subclass's FinishCommand instead.
 * Every set of CurrentIndex also relabels the button and calls StartVideo.
 */
using System;
using System.Collections.Generic;
using MvvmCross.Core.ViewModels;
using Lantalia.App.Core;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Resources.LocalStrings;
using Lantalia.App.Core.ViewModels;

namespace Lantalia.App.Core.HelpGuides
{
    public abstract class HelpGuideBaseViewModel : BaseViewModel
    {
        protected List<HelpGuideModel> helpGuideItems { get; set; }

        private string _errorText;

        public string ErrorText
        {
            get => _errorText;
            set => this.SetProperty(ref _errorText, value, nameof(ErrorText));
        }

        private string _videoFileName;        

        public string VideoFileName
        {
            get => _videoFileName;
            set => this.SetProperty(ref _videoFileName, value, nameof(VideoFileName));
        }

        private string _instructionText;

        public string InstructionText
        {
            get => _instructionText;
            set => this.SetProperty(ref _instructionText, value, nameof(InstructionText));
        }

        private string _buttonText = LocalStrings.GenericNext.ToUpper();

        public string ButtonText
        {
            get => _buttonText;
            set => this.SetProperty(ref _buttonText, value, nameof(ButtonText));
        }

        private int _currentIndex;

        public virtual int CurrentIndex
        {
            get => _currentIndex;
            set
            {
                _currentIndex = value;

                if (_currentIndex >= _maxCount-1)
                {
                    ButtonText = LocalStrings.GenericIGotIt.ToUpper();
                }
                else
                {
                    ButtonText = LocalStrings.GenericNext.ToUpper();
                }

                this.RaisePropertyChanged(() => CurrentIndex);
                // Runs on every set, even when the value is unchanged. The base StartVideo is
                // empty.
                StartVideo();
            }
        }

        /// <summary>
        /// Setting zero shows the generic update error. LoadGuideData writes _maxCount directly, so
        /// that path skips both this error text and the change notification.
        /// </summary>
        private int _maxCount;
        public int MaxCount
        {
            get => _maxCount;
            set
            {
                _maxCount = value;
                if (_maxCount == 0)
                {
                    ErrorText = LocalStrings.GenericErrorUpdating;
                }
                this.RaisePropertyChanged(() => MaxCount);
            }
        }

        public abstract MvxCommand CloseCommand { get; }

        public abstract MvxCommand FinishCommand { get; }

        private bool _hideDebugItems;

        public bool HideDebugItems
        {
            get => _hideDebugItems;
            set => SetProperty(ref _hideDebugItems, value, nameof(HideDebugItems));
        }

        public MvxCommand MoveToNextPageCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // On the last page, or when there are no pages, the command finishes instead
                    // of advancing, passing this as the command parameter.
                    if (_currentIndex >= _maxCount-1)
                    {
                        this.FinishCommand.Execute(this);
                    }
                    else
                    {
                        // The index is advanced first, so UpdateDataIndex reads the new value; the
                        // setter has already updated the button label.
                        CurrentIndex++;
                        UpdateDataIndex(CurrentIndex);

                        // Analytics update to track when customers move to the next step - e.g. when dropping off
                        AppAnalyticsService.TrackEvent("Next Page Temperature Picker Tutorial", new Dictionary<string, string>
                        {
                            { "Video Position To Move To", CurrentIndex.ToString() }
                        });
                    }
                });
            }
        }

        public MvxCommand MoveToPreviousPageCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // Index 0 is the lower bound, so the command does nothing on the first page.
                    if (_currentIndex > 0)
                    {
                        CurrentIndex--;
                        UpdateDataIndex(CurrentIndex);
                    }
                }
                );
            }
        }

        public HelpGuideBaseViewModel(IBaseIoCContainer baseIoCContainer) : base(baseIoCContainer)
        {
            helpGuideItems = new List<HelpGuideModel>();
            // LoadGuideData runs here, inside the base constructor and before any subclass
            // constructor body. An override therefore cannot rely on fields that the subclass
            // constructor sets.
            LoadGuideData();
            HideDebugItems = true;
            ErrorText = string.Empty;
        }

        public virtual void StartVideo()
        {
        }

        public override void SubscribeMessages()
        {
        }

        public override void UnSubscribeMessages()
        {
        }

        public override void EnsureMessageSubscriptionsRemoved()
        {
        }

        protected override void OnVisibilityChanged()
        {
        }


        protected virtual void LoadGuideData()
        {
            _maxCount = helpGuideItems.Count;
            UpdateDataIndex(_currentIndex);
        }
        
        /// <summary>
        /// With no items, this shows the generic error and clears the video rather than indexing an
        /// empty list. Otherwise currentIndex must be within the list, or the indexer throws.
        /// </summary>
        private void UpdateDataIndex(int currentIndex)
        {
            if (_maxCount == 0)
            {
                InstructionText = LocalStrings.GenericErrorUpdating;
                VideoFileName = string.Empty;
                return;
            }

            var dataItem = helpGuideItems[currentIndex];

            InstructionText = dataItem.HelpText;
            VideoFileName = dataItem.VideoFileName;
        }
    }
}

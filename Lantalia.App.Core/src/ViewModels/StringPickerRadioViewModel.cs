/*
 * Radio-style picker screen. Init takes a title, a JSON array of strings, a preselected index, an
 * optional button label and a picker type, and builds one button per string. A tap goes through
 * ButtonClicked, which finds the button by caption and passes its index to RadioButtonClicked.
 * DoSave publishes a StringPickerSelectionMadeMessage with the chosen caption, index and type,
 * then closes. If DoSave throws, it hides the HUD and shows an error alert instead of closing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MvvmCross.Platform;
using MvvmCross.Platform.Platform;
using MvvmCross.Plugins.Messenger;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Newtonsoft.Json;
using Lantalia.App.Core.Enums;
using Lantalia.App.Core.Messages;
using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.ViewModels
{
    public class StringPickerRadioViewModel : MvxViewModel
    {
        /// <summary>
        /// Resolved in the constructor, so these services must be registered with Mvx before the
        /// view model is created.
        /// </summary>
        protected readonly IMvxMessenger MvxMessenger;
        protected readonly IAlert Alert;
        protected readonly IToast Toast;
        private List<SelectableButtonModel> _buttonData;
        private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");
        private bool _isHudDisplayed;
        private bool _hasSelectedListItems;

        public StringPickerRadioViewModel()
        {
            MvxMessenger = Mvx.Resolve<IMvxMessenger>();
            Alert = Mvx.Resolve<IAlert>();
            Toast = Mvx.Resolve<IToast>();
        }

        public LanguageTextSource TextSource { get { return _textSource; } }
        public List<SelectableButtonModel> ButtonData
        {
            get { return _buttonData; }
            set
            {
                _buttonData = value;
                RaisePropertyChanged(() => ButtonData);
            }
        }

        public bool IsHudDisplayed
        {
            get { return _isHudDisplayed; }
            set
            {
                _isHudDisplayed = value;
                RaisePropertyChanged(() => IsHudDisplayed);
                // Every set publishes a DisplayHudMessage, even when the value has not changed.
                MvxMessenger.Publish(new DisplayHudMessage(this, _isHudDisplayed));
            }
        }

        public bool HasSelectedListItems
        {
            get
            {
                return _hasSelectedListItems;
            }
            set
            {
                _hasSelectedListItems = value;
                RaisePropertyChanged(() => HasSelectedListItems);
            }
        }

        public string Title { get; set; }
        public StringPickerType Type { get; set; }
        public int SelectedIndex { get; set; }
        public string ButtonText { get; set; }

        public void Init(Parameters parameters)
        {
            // The title is upper-cased here; a null Title throws.
            Title = parameters.Title.ToUpper();
            SelectedIndex = parameters.SelectedIndex;
            Type = parameters.Type;
            // Only null falls back to the localised "GenericSet" text; an empty string is kept.
            ButtonText = parameters.ButtonText ?? "GenericSet".Local();

            // Must run after SelectedIndex is assigned, because SetupButtonData reads it to
            // preselect a button.
            SetupButtonData(parameters.SerializedStrings);
        }

        protected void SetupButtonData(string serializedStrings)
        {
            // ["Low","High"] with SelectedIndex 1 gives LOW unselected and HIGH selected. An index
            // outside the list leaves nothing selected. Invalid JSON throws.
            var stringValues = JsonConvert.DeserializeObject<List<string>>(serializedStrings);
            var buttonData = new List<SelectableButtonModel>();

            for (var i = 0; i < stringValues.Count; i++)
            {
                var item = new SelectableButtonModel
                {
                    IsSelected = SelectedIndex == i,
                    Caption = stringValues[i].ToUpper(),
                    IsDisabled = false
                };
                buttonData.Add(item);
            }

            ButtonData = buttonData;
        }
        public MvxCommand CloseView
        {
            get {
                return new MvxCommand(() => Close(this));
            }
        }
        public IMvxCommand ButtonClicked
        {
            get
            {
                return new MvxCommand<SelectableButtonModel>((item) =>
                    {
                        // Null, disabled and already-selected buttons are ignored, so tapping the
                        // current choice does nothing.
                        if (item != null && !item.IsDisabled && !item.IsSelected)
                        {
                            // Matches by caption, so if two strings upper-case to the same
                            // caption, such as "auto" and "Auto", the first one always wins.
                            var selectedItem = _buttonData.FirstOrDefault(x => x.Caption == item.Caption);
                            if (selectedItem != null)
                            {
                                var tag = _buttonData.IndexOf(selectedItem);
                                RadioButtonClicked(tag);
                            }
                        }
                    });
            }
        }

        public void RadioButtonClicked(int tag)
        {
            // Copies the list but not its items. Each item is updated in place and raises its own
            // change, and assigning the new list instance then raises ButtonData.
            var list = _buttonData.ToList();
            for (var i = 0; i < list.Count; i++)
            {
                list[i].IsSelected = i == tag;
                list[i].RaisePropertyChanged(() => list[i].IsSelected);
            }

            ButtonData = list;

            HasSelectedListItems = true;
            // RadioButtonClicked(2) on three buttons selects only the third and stores 2. A tag
            // past the end selects none but is still stored.
            SelectedIndex = tag;
        }

        public MvxCommand SaveClicked
        {
            get { return new MvxCommand(DoSave); }
        }

        protected void DoSave()
        {
            try
            {
                // Set before the publish and not undone by the catch, so it stays true even when
                // saving fails.
                LocationBaseViewModel.ShowHudOnSettingsChange = true;

                // A negative index publishes an empty caption. An index past the end throws and
                // lands in the catch below.
                var selectedValue = SelectedIndex >= 0 ? ButtonData[SelectedIndex].Caption : string.Empty;
                MvxMessenger.Publish(new StringPickerSelectionMadeMessage(this, selectedValue, SelectedIndex, Type));

                Close(this);
            }
            catch
            {
                // Setting this also publishes a DisplayHudMessage with false.
                IsHudDisplayed = false;
                Alert.ShowAlert("GenericErrorUpdating", "AccountSettingsSaveError", AlertPopupType.OK);
            }
        }

        /// <summary>
        /// Like CloseView, this closes without publishing, so subscribers get no selection.
        /// </summary>
        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand(() =>
                {
                    Close(this);
                });
            }
        }
    
        /// <summary>
        /// Navigation payload read by Init; SerializedStrings must be a JSON array of strings.
        /// </summary>
        public class Parameters
        {
            public string Title { get; set; }
            public string SerializedStrings { get; set; }
            public int SelectedIndex { get; set; }
            public string ButtonText { get; set; }
            public StringPickerType Type { get; set; }
        }
    }
}

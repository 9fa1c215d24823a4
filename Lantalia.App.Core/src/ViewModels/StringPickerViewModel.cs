/*
 * Wheel-style picker. Init copies the navigation parameters and decodes the JSON string array.
 * DoneButtonClicked publishes the string at SelectedIndex with its index and type, then closes.
 * CloseCommand closes without publishing anything.
 */
using MvvmCross.Platform;
using MvvmCross.Core.ViewModels;
using Jallavik.Localisation;
using Newtonsoft.Json;
using Lantalia.App.Core.Enums;

namespace Lantalia.App.Core.ViewModels
{
    public class StringPickerViewModel : MvxViewModel
    {
        private readonly LanguageTextSource _textSource = new LanguageTextSource("localstrings");

        public LanguageTextSource TextSource { get { return _textSource; } }
        public string Title { get; set; }
        public string[] Strings { get; set; }
        public StringPickerType Type { get; set; }
        public int SelectedIndex { get; set; }
        public bool WrapSelectorWheel { get; set; }
        public string ButtonText { get; set; }

        public void Init(Parameters parameters)
        {
            // Kept exactly as given, unlike the radio picker, which upper-cases its title.
            Title = parameters.Title;
            // Invalid JSON throws here, during Init.
            Strings = JsonConvert.DeserializeObject<string[]>(parameters.SerializedStrings);
            SelectedIndex = parameters.SelectedIndex;
            WrapSelectorWheel = parameters.WrapSelectorWheel;
            Type = parameters.Type;
            // Only null falls back to the localised "GenericSet" text.
            ButtonText = parameters.ButtonText ?? "GenericSet".Local();
        }

        public IMvxCommand DoneButtonClicked
        {
            get
            {
                return new MvxCommand(() =>
                {
                    // The lookup is unguarded, so SelectedIndex must lie within Strings when Done
                    // is pressed, or the command throws before closing. The messenger is resolved
                    // at execution time.
                    Mvx.Resolve<MvvmCross.Plugins.Messenger.IMvxMessenger>().Publish(
                        new Messages.StringPickerSelectionMadeMessage(this, Strings[SelectedIndex], SelectedIndex,
                            Type));

                    Close(this);
                });
            }
        }
        public IMvxCommand CloseCommand
        {
            get
            {
                return new MvxCommand
                    (() =>
                {
                    Close(this);
                });
            }
        }
        public class Parameters
        {
            public string Title { get; set; }
            public string SerializedStrings { get; set; }
            public int SelectedIndex { get; set; }
            public bool WrapSelectorWheel { get; set; }
            public StringPickerType Type { get; set; }
            public string ButtonText { get; set; }
        }
    }
}

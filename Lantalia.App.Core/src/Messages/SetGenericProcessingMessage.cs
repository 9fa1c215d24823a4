/*
 * Carries a processing state over the MvvmCross messenger and turns it into localised text on
 * demand. The key is built by string concatenation of "Generic" and the enum member's name, so
 * Processing looks up "GenericProcessing" and Success looks up "GenericSuccess".
 */
using System;
using MvvmCross.Plugins.Messenger;
using Jallavik.Localisation;

namespace Lantalia.App.Core.Messages
{
    public class SetGenericProcessingMessage : MvxMessage
    {
        private ProcessingState _requestState;

        public SetGenericProcessingMessage(object sender, ProcessingState setTemperatureState) : base(sender)
        {
            _requestState = setTemperatureState;
        }

        public ProcessingState RequestState
        {
            get { return _requestState; }
            set { _requestState = value; }
        }

        public string UiMessage
        {
            // Worked out on every read, so changing RequestState after construction changes the
            // text the next reader gets.
            get { return MessageTest(RequestState); }
        }

        private string MessageTest(ProcessingState requestState)
		{
			switch (requestState)
			{
				case ProcessingState.Processing:
					{
						return LanguageExtensions.Local("Generic" + ProcessingState.Processing);
					}
				case ProcessingState.Success:
					{
						return LanguageExtensions.Local("Generic" + ProcessingState.Success);
					}
				default:
					{
						// Reached only by a value cast from an integer outside the two named
						// members, for example (ProcessingState)5.
						throw new ArgumentOutOfRangeException("requestState");
					}

			}
        }

        public enum ProcessingState
        {
            Processing,
            Success
        }
    }
}

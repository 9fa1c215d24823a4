/*
 * Declares a callback-style fetch of a location's alert recipients, which reports through a
 * success delegate or an error delegate.
 */
using System;
using Lantalia.App.Core.Models;

namespace Lantalia.App.Core.Apis
{
    public interface IAlertRecipientsApi
    {
        void GetAlertRecipients(int requestId, string locationId,Action<int, SettingsRecipientsModel> success, Action<int, Exception> error);
    }
}

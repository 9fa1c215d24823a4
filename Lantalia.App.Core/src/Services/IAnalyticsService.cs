/*
 * Declares two failure-reporting overloads: one takes a sender and a DataResponse wrapping an
 * exception, the other a sender and a ResponseStatus.
 */
using RestSharp.Shim;
using System;
using Lantalia.DataServices.Facades.Models;

namespace Lantalia.App.Core.Services
{
    public interface IAnalyticsService
    {
        void AnalyticsFailureMessage (object sender, DataResponse<Exception> obj);
        void AnalyticsFailureMessage(object sender, Honeywell.DataServices.Common.Facades.Models.ResponseStatus status);
    }
}

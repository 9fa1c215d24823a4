/*
 * Base for facade responses: a status, error details as an AggregateException and as a list of
 * ErrorResponse, and the new access and refresh tokens when reauthentication happened.
 */
namespace Lantalia.DataServices.Facades.Models.Models
{
    using System;
    using System.Collections.Generic;
    using DataServices.Facades.Models.Enums;

    public class ResponseBase
    {
        #region Fields

        /// <summary>
        /// Backing field for AggregateException; the property reads and writes it without checks,
        /// so it stays null until set.
        /// </summary>
        private AggregateException _aggregateException;
        #endregion

        /// <summary>
        /// Response Status.
        /// </summary>
        public ResponseStatus Status { get; set; }

        /// <summary>
        /// Response Status error details.
        /// </summary>
        public AggregateException AggregateException
        {
            get { return _aggregateException; }
            set { _aggregateException = value; }
        }

        public List<ErrorResponse> ErrorResponse { get; set; }

        public bool IsReauthenticated { get; set; }

        public string ReauthenticatedAccessToken { get; set; }

        public string ReauthenticatedRefreshToken { get; set; }
    }
}

/*
 * Carries the data for creating an account: the holder's title, names, phone and email, an
 * identification code, login credentials, a disarm code, an optional valid date, enabled and
 * eligible flags, a locale and installer contact details. These are plain auto-properties with no
 * checks, so any string may be null or empty and both flags are false until a caller sets them.
 */
using System;
using Obdalia.Api.Models.Account.Enum;

namespace Obdalia.Api.Models.Account.Request
{
    public class CreateAccount
    {
        public TcTitle genre { get; set; }

        public string firstname { get; set; }

        public string lastname { get; set; }

        public string phone { get; set; }

        public string email { get; set; }

        public string identificationCode { get; set; }

        public string username { get; set; }

        public string password { get; set; }

        public string disarmCode { get; set; }

        public DateTime? validDate { get; set; }

        public bool enabled { get; set; }

        public bool eligible { get; set; }

        public string locale { get; set; }

        public string installerCompany { get; set; }

        public string installerEmail { get; set; }

        public string installerPhone { get; set; }

        public string installerCountry { get; set; }
    }
}

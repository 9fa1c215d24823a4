using System;
using System.Collections.Generic;
using Melralix.Status.Facade.Models;


namespace Honeywell.DataServices.Common.Facades.Models
{
    public class ResponseBase
    {
        private AggregateException _aggregateException;

        /// <summary>
        /// Defaults to OK, the first member, when never set.
        /// </summary>
        public ResponseStatus Status { get; set; }

        public MelralixStatus MelralixStatus { get; set; }

        public AggregateException AggregateException
        {
            get => _aggregateException;
            set => _aggregateException = value;
        }

        /// <summary>
        /// Stays null until assigned; nothing here creates the list.
        /// </summary>
        public List<ErrorResponse> ErrorResponse { get; set; }

        public bool IsReauthenticated { get; set; }

        public string ReauthenticatedAccessToken { get; set; }

        public string ReauthenticatedRefreshToken { get; set; }

        /// <summary>
        /// Sets the flag and both tokens together, so a caller checking IsReauthenticated also
        /// finds the renewed tokens in the same response.
        /// </summary>
        public void ReauthenticatedResponseBuilder(string accessToken, string refreshToken)
        {
            IsReauthenticated = true;
            ReauthenticatedAccessToken = accessToken;
            ReauthenticatedRefreshToken = refreshToken;
        }
    }

    /// <summary>
    /// Values are explicit and must not be renumbered or reused, because the numbers are what
    /// crosses the wire; append new codes after the highest, as LeakDetectorNotFound = 102 was
    /// added after the security region.
    /// </summary>
    public enum ErrorCode
    {
        ParameterIsMissing = 0, 
        InvalidInput = 1,
        MissingDeviceType = 2,
        ScheduleCacheNotFound = 3,
        DeviceAlreadyRegisteredByUser = 4,
        DeviceAlreadyRegisteredByDifferentUser = 5,
        SameUsernameAsFriends = 6,
        IncorrectCrc = 7,
        UserAlreadyHasThisFriend = 8,
        UserNotActivated = 9,
        UserAlreadyExists = 10, 
        TooManyAttempts = 11,
        MaintenanceMode = 12,
        Timeout = 13,
        Unauthorised = 14,
        UnknownError = 15,
        InternalError = 16,
        NoLocations = 17,
        CurrentPasswordIncorrect = 18,
        InvalidPostcodeFormat = 19,
        UserNotFound = 20,
        FormValidationError = 21,
        InvalidActivationKey = 22,
        PasswordResetKeyIncorrectOrPasswordNotValid = 23,
        InvalidPasswordResetKey = 24,
        LocationCreatedButNotificationEmailsFailed = 25,
        NoContent = 26,
        LocationNotFound = 27,
        GatewayNotFound = 28,
        GatewayNotRegistered = 29,
        LocationDeleteErrror = 30,
        GatewayRegistrationGeneralFailure = 31, 
        SetTemperatureFailure = 32,
        SetQuickActionFailure = 33,
        ForgotPasswordUserAccountNotFound = 34,
        AccountDeleteNotAuthorized = 35,
        GatewayMoveRemoveFailure = 36,
        GatewayMoveRegisterFailure = 37, 
        InvalidEmailFormat = 38, 
        InvalidRefreshToken = 39, 
        UnsupportedClientVersion = 40,
        UsersAreNotFriends = 41,
        UnauthorisedUserToTenant = 42,
        UpdateScheduleGeneralFailure = 43,
        InvalidTimeOfDay = 44,
        InvalidZoneSwitchPointCount = 45,
        ScheduleNotFound = 46,
        DuplicatedDayOfWeek = 47,
        ZoneNotFound = 48,
        AuthorisationUserInfoFailure = 49,
        RefreshTokenFailure = 50,
        DuplicateSetPoint = 51,
        ZoneDayScheduleNotFound = 52,
        InvalidOAuthRequest = 53,
        InvalidOAuthClient = 54,
        InvalidOAuthGrant = 55,
        UnsupportedOAuthGrantType = 56,
        /// <summary>
        /// Despite sitting in the error catalogue, these members report success outcomes.
        /// </summary>
        AddSuceeded = 57,
        EditSuceeded = 58,
        DeleteSuceeded = 59,
        DHWNotFound = 60,
        InvalidDHWSwitchpointCount = 61,
        CopySuceeded = 62,
        ContractorNotFound = 63,
        CharacterLimit = 64,
        AddressCharacterLimit = 65,
        CityCharacterLimit = 66,
        EmailCharacterLimit = 67,
        Forbidden = 68,
        ForbiddenEula = 69,
        LocationConnectedToDifferentContractor = 70,
        UserSessionAlreadyExists = 71,
        InvalidIdentificationCode = 72,
        EndUserIsNotEligible = 73,
        EmailAlreadyExists = 74,
        AlreadyActivated = 75,
        InvalidEncoding = 76,

        #region Comfort and Security Error Codes

        /// <summary>
        /// Codes 77 to 101 cover the comfort and security panel service.
        /// </summary>
        RegistrationOkSuspectedError = 77,
        ComfortAndSecurityLinkFailure = 78,
        NotFound = 79,
        InvalidSession = 80,
        NoDevicesFound = 81,
        TaskCancelled = 82,
        FailedToLoadRecording = 83,
        SystemStatusTimeout = 84,
        SystemNotAvailable = 85,
        SecurityUsernameAlreadyExists = 86,
        NoRecordings = 87,
        SecurityInvalidPasswordResetVerificationCode = 88,
        SecurityTemporarilyUnavailable = 89,
        SecurityInvalidPasswordResetUsername = 90, 
        SecurityServiceUnavailable = 91,
        SecurityUnableToSendEmail = 92, 
        SecurityEmailDoesNotExist = 93,

        PanelBusy = 94, 
        DuplicateGsmNumber = 95,
        PanelNotFound = 96, 
        InvalidSmsCode = 97,
        SmsCodeAlreadyExists = 98,
        SecurityUnauthorised = 99,
        TelephoneNumberNotUnique = 100,
        OutOfRange = 101,

        #endregion
        LeakDetectorNotFound = 102
    }


    /// <summary>
    /// Members have no explicit values, so inserting one before another shifts the numbers of all
    /// that follow.
    /// </summary>
    public enum ResponseStatus
    {
        OK, Fail, AuthorisationRequired, Unsupported, Unauthorised
    }
}

/*
 * Wraps a refresh token, an access token and a user id in a MvvmCross messenger message. The
 * sender goes to the MvxMessage base. The three values are plain settable properties, and the
 * four-argument constructor fills them all in.
 */
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core
{
    public class AppleWatchUpdateUserDetailsMessage : MvxMessage
    {
        private string _refreshToken;
        private string _accessToken;
        private string _userId;
        public string RefreshToken
        {
            get { return _refreshToken; }
            set
            {
                _refreshToken = value;
            }
        }
        public string AccessToken
        {
            get { return _accessToken; }
            set
            {
                _accessToken = value;
            }
        }
        public string UserId
        {
            get { return _userId; }
            set
            {
                _userId = value;
            }
        }
        /// <summary>
        /// Leaves all three values null. Either the sender sets them after construction, or a
        /// receiver must allow for null.
        /// </summary>
        public AppleWatchUpdateUserDetailsMessage(object sender)
         : base(sender)
        {
        }

        public AppleWatchUpdateUserDetailsMessage(object sender, string refreshToken, string accessToken, string userId)
            : base(sender)
        {
            RefreshToken = refreshToken;
            AccessToken = accessToken;
            UserId = userId;
        }
    }
}

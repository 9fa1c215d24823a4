/*
 * A messenger message that carries an optional string-to-string dictionary, which receivers can
 * read or replace through DetailsDict.
 */
using System.Collections.Generic;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class AuthKeysMessage : MvxMessage
    {
        Dictionary<string, string> _detailsDict;

        /// <summary>
        /// With this constructor DetailsDict stays null until a caller sets it.
        /// </summary>
        public AuthKeysMessage(object sender) : base(sender)
        {
        }

        public AuthKeysMessage(object sender, Dictionary<string, string> details) : base(sender)
        {
            _detailsDict = details;
        }

        public Dictionary<string, string> DetailsDict
        {
            get { return _detailsDict; }
            set { _detailsDict = value; }
        }
    }
}

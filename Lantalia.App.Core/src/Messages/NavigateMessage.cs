/*
 * Messenger message carrying a Type in ViewToLoad, which is set after construction and stays null
 * if never assigned.
 */
using System;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class NavigateMessage : MvxMessage
    {
        public Type ViewToLoad { get; set; }
        
        public NavigateMessage(object sender) : base(sender)
        {
        }
    }
}

/*
 * Messenger message naming a Type to load. ViewToLoad stays null until it is set after
 * construction.
 */
using System;
using MvvmCross.Plugins.Messenger;

namespace Lantalia.App.Core.Messages
{
    public class ShowViewModelMessage : MvxMessage
    {
        public ShowViewModelMessage(object sender) : base(sender)
        { 
        }
        
        public Type ViewToLoad { get; set; }
    }
}

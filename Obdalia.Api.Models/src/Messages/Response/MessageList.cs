/*
 * A list of messages, each holding an id, an integer type, text and an untyped object Parameter.
 */
using System;
using System.Collections.Generic;

namespace Obdalia.Api.Models.Messages.Response
{
    public class MessageList
    {
        public List<MessageObject> Messages { get; set; }
    }

    public class MessageObject
    {
        public int Id { get; set; }

        public int Type { get; set; }

        public string Message { get; set; }

        public object Parameter { get; set; }
    }
}

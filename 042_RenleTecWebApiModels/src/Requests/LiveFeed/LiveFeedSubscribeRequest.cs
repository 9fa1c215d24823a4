using System.Collections.Generic;

namespace RenleTec.WebApi.Models.Requests.LiveFeed
{
    public class LiveFeedSubscribeRequest
    {
        /// <summary>
        /// Client id should be unique. Can be GUID. 
        /// It's used to drop other client with the same id if this client disconnects.
        /// </summary>
        public string ClientId { get; set; }

        /// <summary>
        /// When use long poll client can pass channel id to subscribe to the existing event channel.
        /// If channel id is used then events are received by both server sent events and long pool from the same channel id.
        /// </summary>
        public string ChannelId { get; set; }

        /// <summary>
        /// Specify event types if only a sub set of events is needed.
        /// If specifying this event type should always be an array even when there is only a single event type. 
        /// </summary>
        public List<LiveFeedStreamingEventType> EventTypes { get; set; }
    }
}

using Lantalia.App.Core.Services;

namespace Lantalia.App.Core.Services
{
    public class RequestIdService : IRequestIdService
    {
        /// <summary>
        /// counter holding the next request id to hand out
        /// </summary>
        private int _counter = 0;

        public int NextId { 
            get {
                // Post-increment: the first id handed out is 0, then 1, 2 and so on. This is not
                // thread-safe.
                return _counter++;
            }
        }

        public RequestIdService()
        {
        }
    }
}

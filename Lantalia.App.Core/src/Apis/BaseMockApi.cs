/*
 * Defers callbacks for mock APIs: subclasses queue actions with a due time, and a recurring timer
 * runs and removes each action whose due time has passed. The queue is used both by callers and by
 * the timer callback, so both sides lock it.
 */
using System;
using System.Collections.Generic;
using Utilities.BackwardsCompatibilityPCL4;

namespace Lantalia.App.Core.Apis
{
	public class BaseMockApi
	{
		private readonly PCLTimer _timer;
		private readonly List<QueueItem> _queue = new List<QueueItem>();
 
		public BaseMockApi()
		{
			_timer = new PCLTimer(OnTickTest, null, TimeSpan.FromMilliseconds(1000), TimeSpan.FromMilliseconds(1000));
		}
        
		private void OnTickTest()
		{
			var now = DateTime.UtcNow;
			lock (_queue)
			{
				// Walks backwards so removing an item does not shift entries still to be visited;
				// actions run while the lock is held.
				for (var i = _queue.Count - 1; i >= 0; i--)
				{
					var item = _queue[i];
					if (item.Due <= now)
					{
						item.Action.Invoke();
						_queue.Remove(item);
					}
				}
			}
		}

		protected void Enqueue(Action action)
		{
            Enqueue(action, TimeSpan.FromSeconds(.2));
		}

        protected void Enqueue(Action action, TimeSpan delay)
        {
            lock (_queue)
            {
                _queue.Add(new QueueItem
                {
                    Action = action,
                    Due = DateTime.UtcNow.Add(delay),
                });
            }
        }

		private class QueueItem
		{
			public DateTime Due { get; set; }
			public Action Action { get; set; }
		}
	}
}

/*
 * Extends NetworkMessage with a typed Model, set in the constructor and read-only outside the
 * class.
 */
namespace Lantalia.App.Core.Messages
{
    public class ModelNetworkMessage<T> : NetworkMessage
	{
		public ModelNetworkMessage(object sender, int requestId, T model) 
				 : base(sender, requestId)
		{
			Model = model;
		}

		public T Model { get; private set; }
	}
}

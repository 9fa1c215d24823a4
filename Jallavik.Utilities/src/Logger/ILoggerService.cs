using System.Collections.Generic;
using System.Threading.Tasks;

namespace Jallavik.Plugin.Logger.Abstractions
{
	/// <summary>
	/// Hands out one logger per tag and gives access to the messages kept so far.
	/// </summary>
	public interface ILoggerService
	{
		ILoggerServiceConfig Configuration { get; }
		ILogger GetLogger(string tag);
		Task<List<StoredLogMessage>> GetAllLogMessages();
		void DeleteAllLogMessages();
	}
}

using System.Threading.Tasks;

namespace Jallavik.Plugin.Alert.Abstractions
{
	/// <summary>
	/// Modal dialogs with one to three buttons. The ShowAsync tasks complete when a button is
	/// pressed, with the pressed button's text.
	/// </summary>
	public interface IAlert
	{
		void Show(string title, string message, AlertButton button);
		void Show(string title, string message, AlertButton button1, AlertButton button2);
		void Show(string title, string message, AlertButton button1, AlertButton button2, AlertButton button3);
		Task ShowAsync(string title, string message, string button1);
		Task<string> ShowAsync(string title, string message, string button1, string button2);
		Task<string> ShowAsync(string title, string message, string button1, string button2, string button3);
	}
}

namespace Jallavik.Utilities
{
	/// <summary>
	/// HTTP status codes, compared as (int) with a response's StatusCode.
	/// </summary>
	public enum HttpStatusCode
	{
		OK = 200,
		Created = 201,
		NoContent = 204
	}
}

namespace Toolkit.HTTP
{
	/// <summary>
	/// The HTTP methods an HttpRequest can carry.
	/// </summary>
	public enum MethodFilter
	{
		Get,
		Post,
		Head
	}

	/// <summary>
	/// The HTTP versions an HttpRequest can carry.
	/// </summary>
	public enum ProtocolFilter
	{
		Http1_0,
		Http1_1
	}
}

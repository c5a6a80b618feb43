/// <summary>
/// The server's answer whether SMS pay is supported.
/// </summary>
public class ResponseSmsSupport
{
	public bool support;
}

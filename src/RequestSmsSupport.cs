/// <summary>
/// The question to the server whether SMS pay is supported.
/// </summary>
public class RequestSmsSupport
{
	public int activePluginId;
	public int pluginId;
	public string imsi;
	public int protocolVer;
}

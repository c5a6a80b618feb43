// Stand-in for the Wi-Fi passport SDK of channel 572: the passport is always granted.
public class RIA
{
	public static readonly RIA instance = new RIA();

	public void RequestWIFIPassport(System.Action onSuccess, System.Action onFail)
	{
		if (onSuccess != null)
			onSuccess();
	}
}

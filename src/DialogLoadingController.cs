/*
 * Disables the level and car views on Start, and re-enables them before removing itself on Close.
 * Back only logs, so the back key cannot dismiss the loading dialog.
 */
using UnityEngine;

public class DialogLoadingController : AbstractController
{
	void Awake()
	{
	}

	// Use this for initialization
	void Start ()
	{
		DisableLevelView ();
		DisableCarView ();
	}


	public void  Close(){
		CloseInvoke ();
	}
	
	protected void CloseInvoke(){
		
		EnableLevelView ();
		EnableCarView ();

		Remove ();
	}
	
	public override void Back (GameObject button)
	{
		Debug.Log ("back");
	}
}

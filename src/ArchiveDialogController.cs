/*
 * Keeps the archive dialog's view, disables the level view on Awake, and removes itself on Back.
 */
using UnityEngine;

public class ArchiveDialogController : AbstractController
{
	private ArchiveDialogView dialogView;
	
	void Awake()
	{
		dialogView = GetComponent<ArchiveDialogView> ();

		DisableLevelView ();
	}
	public override void Back (GameObject button)
	{
		this.Remove ();
	}


}

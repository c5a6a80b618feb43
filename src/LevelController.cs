/*
 * Controls the level map: its arrows page through the view, a chosen level opens the car selection
 * in the common scene, and back returns to the main scene.
 */
using UnityEngine;

/// <summary>
/// The level map's controller (view 0 of the common scene).
/// </summary>
public class LevelController : AbstractController
{
	private LevelView levelView;

	void Awake()
	{
		levelView = GetComponent<LevelView>();
		levelView.delSelectPrev = SelectPrev;
		levelView.delSelectNext = SelectNext;
		levelView.delShowCarSelect = ShowCarSelect;
		levelView.delBack = Back;
	}

	void Start()
	{
		// Pushed on Start, after Awake has wired the view's delegates.
		PushView(this);
	}

	void SelectPrev(GameObject button)
	{
		levelView.SelectPage(-1);
	}

	void SelectNext(GameObject button)
	{
		levelView.SelectPage(1);
	}

	void ShowCarSelect(GameObject button)
	{
		UMengConstant.CheckFirstClickLevel();
		// Set before ReplaceScene, so they already hold when the car views come up.
		CarController.entry = 1;
		CarView.entry = 0;
		SceneConstant.ReplaceScene(this, 0, 1);
	}

	public override void Back(GameObject button)
	{
		Application.LoadLevel("MainScene");
	}

	public static void Create(CommonController commonController)
	{
		GameObject obj = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewLevel"));
		obj.GetComponent<LevelView>().commonController = commonController;
		commonController.HideCarView();
	}
}

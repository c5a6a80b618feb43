/*
 * Shows the current car's name and class and, when a level is selected, the level and the start
 * button. The buttons reach CarController through its delegates, and the controller calls ShowCar
 * again after stepping to another owned car.
 */
using UnityEngine;

/// <summary>
/// The car view: the player's car, stepped among the cars the player owns, and the race about to
/// start when a level is selected.
/// </summary>
public class CarView : AbstractView
{
	public static int entry;

	public NewTitleBarInfoWidget titleBar;
	public UILabel labelCarName;
	public UILabel labelCarClass;
	public UILabel labelLevel;
	public LabelButtonWidget btnStart;
	public ImageButtonWidget imgPrev;
	public ImageButtonWidget imgNext;

	public UIEventListener.VoidDelegate delSelectPrev;
	public UIEventListener.VoidDelegate delSelectNext;
	public UIEventListener.VoidDelegate delBack;
	public UIEventListener.VoidDelegate delStart;

	/// <summary>
	/// Set through the controllers' DisableCarView and EnableCarView.
	/// </summary>
	private bool isMoveable = true;
	public bool IsMoveable
	{
		get { return isMoveable; }
		set { isMoveable = value; }
	}

	void Start()
	{
		titleBar.btnBack.SetDelegate(delBack);
		titleBar.SetNeededController(GetComponent<CarController>(), SceneConstant.CommonController);
		titleBar.SetStateSingleLine(i18n.GetString(835), null);
		imgPrev.SetDelegate(delSelectPrev);
		imgNext.SetDelegate(delSelectNext);
		ShowCar();

		LevelInfo level = LevelInfoManager.GetSelectedLevelInfo();
		// With no level selected, the view only shows the car, so it has no start button.
		if (level == null)
		{
			labelLevel.text = string.Empty;
			btnStart.Hide();
		}
		else
		{
			// Exam levels count from the first exam id as L-1, L-2 and so on. Other levels show
			// the chapter and the place within it, both counted from 1.
			string number = level.ChapterId == ChapterInfoData.CPT_EXAM ? "L-" + (level.Id - LevelInfoData.FIRST_EXAM_ID + 1)
				: (level.ChapterId + 1) + "-" + (level.Id % LevelInfoData.LEVELS_PER_CHAPTER + 1);
			labelLevel.text = string.Format(i18n.GetString(837), number, level.TrackInfo.TrackName, level.RoundAmount);
			btnStart.SetLabel(838);
			btnStart.SetDelegate(delStart);
		}
	}

	public void ShowCar()
	{
		CarInfo car = CarInfoManager.GetCurrentCarInfo();
		labelCarName.text = car.CarName;
		labelCarClass.text = string.Format(i18n.GetString(836), car.ClassType.ClassTypeName);
	}
}

using UnityEngine;

/// <summary>
/// The common scene's controller: opens the view SceneConstant asks for and holds the car that the
/// car view shows.
/// </summary>
public class CommonController : MonoBehaviour
{
	private GameObject viewCar;

	void Awake()
	{
		SceneConstant.CommonController = this;
		ShowView(SceneConstant.ViewIndex);
	}

	public void ShowView(int index)
	{
		switch (index)
		{
			case 0:
				LevelController.Create(this);
				break;
			case 1:
				CarController.Create(this);
				break;
			case 2:
				ExamController.Create(this);
				break;
			case 3:
				AwardRankController.Create(this);
				break;
		}
	}

	public void ShowCarView()
	{
		if (viewCar != null)
			Destroy(viewCar);
		viewCar = CarFacotry.CreateViewCar(CarInfoManager.GetCurrentCarInfo().Alias, Vector3.zero, Quaternion.identity);
	}

	public void HideCarView()
	{
		if (viewCar != null)
			viewCar.SetActive(false);
	}
}

using UnityEngine;

/// <summary>
/// Opens the views of the common scene: 0 the level map, 1 the car view, 2 the exams, 3 the
/// championship.
/// </summary>
public class SceneConstant
{
	public const string COMMON_SCENE = "CommonScene";

	public static bool isAwardRank;

	private static int viewIndex;

	/// <summary>The common scene's controller; null in the other scenes.</summary>
	public static CommonController CommonController { get; set; }

	public static int ViewIndex
	{
		get { return viewIndex; }
	}

	public static void ShowCommonScene(int index)
	{
		viewIndex = index;
		if (CommonController)
		{
			AbstractController.ClearViews();
			CommonController.ShowView(index);
		}
		else
		{
			Application.LoadLevel(COMMON_SCENE);
		}
	}

	public static void ReplaceScene(AbstractController controller, int from, int to)
	{
		controller.Remove();
		ShowCommonScene(to);
	}
}

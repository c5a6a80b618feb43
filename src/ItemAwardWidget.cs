/*
 * Builds one row of an award list: Create or Create4Break instantiates the prefab, stacks it 30
 * units further down per index and calls ShowInfo, which trims the row by destroying the parts it
 * does not need.
 */
using UnityEngine;
using System.Collections.Generic;

public class ItemAwardWidget : AbstractWidget {

	public List<GameObject>		medalList;
	public GameObject			imgRecord;
	public UILabel				labelCondition;	
	public UISprite				imgAward;
	public UILabel				labelAward;
	public GameObject			imgTreasure;
	public UILabel				labelTreasure;

	// Use this for initialization
	public override void Start () {
		base.Start ();
	}

	/// <summary>
	/// With countMedal above 0, the record image and the first Count - countMedal medals are
	/// destroyed, so 3 medals with countMedal 1 keep only the third. Otherwise all medals and the
	/// treasure parts are destroyed and the condition label turns red.
	/// </summary>
	public void ShowInfo ( int countMedal,string conditionShow, int award, int countTreasure) {

		if(countMedal > 0) {
			Destroy(imgRecord);
			for(int i = 0; i < medalList.Count - countMedal; i++) {
				Destroy(medalList[i]);
			}
			labelCondition.text = conditionShow;
		} else {
			foreach(GameObject go in medalList) {
				Destroy(go);
			}
			labelCondition.color = new Color(1, 0, 0);
			Destroy(imgTreasure);
			Destroy(labelTreasure.gameObject);
		}
		
	}

	public static void Create( GameObject parent, int index, int countMedal, string conditionShow, int award,
	                          int countTreasure) {
		
		GameObject go 				= (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemAward"));
		go.transform.parent 		= parent.transform;
		go.transform.localPosition 	= new Vector3(0, -30 * index, 0);
		go.transform.localScale 	= parent.transform.localScale;
		go.transform.localEulerAngles = parent.transform.localEulerAngles;
		go.GetComponent<ItemAwardWidget>().ShowInfo( countMedal, conditionShow, award, countTreasure);
		
	}

	public static void Create4Break( GameObject parent, int index, int award) {
		
		GameObject go 				= (GameObject)Instantiate(Resources.Load("Prefab/Component/ItemAward"));
		go.transform.parent 		= parent.transform;
		go.transform.localPosition 	= new Vector3(0, -30 * index, 0);
		go.transform.localScale 	= parent.transform.localScale;
		go.transform.localEulerAngles = parent.transform.localEulerAngles;
		// Passing -1 sends ShowInfo into its no-medal branch.
		go.GetComponent<ItemAwardWidget>().ShowInfo( -1, null, award, -1);
		
	}

    public static void Create(GameObject parent, LevelInfo info)
    {
    }

}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The online ranking from the server: by skill points, or by the record of a level or an exam.
/// </summary>
public class ViewOnline : AbstractController
{
	public enum TabEnum
	{
		Skill,
		Level,
		Exam
	}

	private static int currentExam = LevelInfoData.FIRST_EXAM_ID;

	public static int CurrentLevel { get; set; }

	/// <summary>The exam whose ranking the Exams tab shows: the first exam until one is passed.</summary>
	public static int CurrentExam
	{
		get { return currentExam; }
		set { currentExam = value; }
	}

	public UILabel labelTitle;
	public UILabel[] labelRow;
	public LabelButtonWidget btnSkill;
	public LabelButtonWidget btnLevel;
	public LabelButtonWidget btnExam;
	public ImageButtonWidget btnBack;

	private int level;
	private int exam;

	/// <summary>Opens over the panel given (else PanelRoot) and takes the back key.</summary>
	public static void Show(AbstractController parent, GameObject parentPanel, TabEnum tab, int level, int exam)
	{
		GameObject go = (GameObject)Instantiate(Resources.Load("Prefab/View/ViewOnline"));
		if (parentPanel == null)
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		if (parentPanel != null)
			go.transform.parent = parentPanel.transform.parent;
		ViewOnline view = go.GetComponent<ViewOnline>();
		view.level = level;
		view.exam = exam;
		view.ShowTab(tab);
		view.PushView(view);
	}

	void Awake()
	{
		btnSkill.SetLabel(829);
		btnSkill.SetDelegate(delegate { ShowTab(TabEnum.Skill); });
		btnLevel.SetLabel(830);
		btnLevel.SetDelegate(delegate { ShowTab(TabEnum.Level); });
		btnExam.SetLabel(831);
		btnExam.SetDelegate(delegate { ShowTab(TabEnum.Exam); });
		btnBack.SetDelegate(Back);
	}

	private void ShowTab(TabEnum tab)
	{
		labelTitle.text = i18n.GetString(tab == TabEnum.Skill ? 829 : tab == TabEnum.Level ? 830 : 831);
		List<KeyValuePair<string, float>> rows = OnlineController.Instance.QueryRanking(tab, tab == TabEnum.Exam ? exam : level);
		for (int i = 0; i < labelRow.Length; i++)
		{
			labelRow[i].gameObject.SetActive(i < rows.Count);
			if (i < rows.Count)
			{
				string value = tab == TabEnum.Skill ? ((int)rows[i].Value).ToString() : Utils.ConvertTime2String(rows[i].Value);
				labelRow[i].text = (i + 1) + ". " + rows[i].Key + "  " + value;
			}
		}
		if (rows.Count == 0)
		{
			labelRow[0].gameObject.SetActive(true);
			labelRow[0].text = i18n.GetString(832);
		}
	}

	public override void Back(GameObject button)
	{
		Remove();
	}
}

/*
 * Fills the archive dialog with details for an archive tier and wealth level, and lets the player
 * page through tiers three at a time. InitDialog wires the close callback to the close button and
 * the mask, refreshes wealth, and shows details for the current archive and wealth. It then picks
 * the first tier of the three-slot strip. The three icon buttons call UpdateDisplay with the tier
 * of their slot. NextArchive and PreviousArchive move indexArchive, which all three slots share,
 * and redraw the strip through UpdateArchiveDisplay.
 */
using UnityEngine;

public class ArchiveDialogView : AbstractView {
	private CommonController commonController;

	public UITexture mask;
	public GameObject panMain;

	public GameObject containerArchivement;
	public ImageButtonWidget btnCloseArchivement;
	public UISprite imgArchivement;
	public UISprite imgBargeForeground;
	public UISprite imgBarge;
	public UILabel labelArchivement;
	public UILabel labelArchivementHint;
	public UILabel labelScore;
	public UILabel labelScoreHint;
	public UILabel labelHint;
	public UILabel labelWealth;
	public UILabel labelWealthScore;
	public UILabel labelWealthScoreValue;
	public UILabel labelWealthHint;
	public UILabel[] labelSkillPoint;
	public UILabel[] labelArchiveName;
	public UISprite[] imgLargeBargeBackground;
	public UISprite[] imgLargeBargeForeground;
	public ImageButtonWidget btnNext;
	public ImageButtonWidget btnPrevious;
	public ImageButtonWidget btnIconLeft;
	public ImageButtonWidget btnIconMiddle;
	public ImageButtonWidget btnIconRight;

	private UIEventListener.VoidDelegate delClose;

	/// <summary>
	/// First tier shown in the strip; the slots show indexArchive, +1 and +2, and every path that
	/// sets it keeps it within 0..7.
	/// </summary>
	private int indexArchive;

	private bool scaleAble = true;


	public void InitDialog( UIEventListener.VoidDelegate delClose)
	{
		btnCloseArchivement.SetDelegate(delClose);
		// Tapping the dimmed mask closes the dialog the same way as the close button.
		UIEventListener.Get(mask.gameObject).onClick = delClose;

		imgBarge.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconLarge;
		imgBargeForeground.spriteName = ArchiveInfoManager.GetCurrentArchivement().IconForeground;

		// Runs before GetCurrentWealth is read below, so the detail uses the updated level.
		WealthManager.UpdateWealth();

		UpdateDisplay (ArchiveInfoManager.GetCurrentArchivement().Id, WealthManager.GetCurrentWealth().id);

		btnIconLeft.SetDelegate (ClickArchiveLeft);
		btnIconMiddle.SetDelegate (ClickArchiveMiddle);
		btnIconRight.SetDelegate (ClickArchiveRight);

		// Integer division then multiply rounds down to the start of a group of three: Id 5 gives
		// 5/3 = 1, then 3, so the strip shows 3, 4, 5.
		indexArchive = ArchiveInfoManager.GetCurrentArchivement ().Id / 3;
		indexArchive *= 3;

		// Id 9 rounds to 9, and its strip would need indices 10 and 11; starting at 7 shows 7, 8,
		// 9, the same cap NextArchive uses.
		if (indexArchive == 9) {
			indexArchive = 7;
		}

		btnNext.SetDelegate (NextArchive);
		btnPrevious.SetDelegate (PreviousArchive);

		UpdateArchiveDisplay ();
	}

	/// <summary>
	/// Each icon passes its slot's index as both archive and wealth index, so the wealth detail
	/// also switches to that level.
	/// </summary>
	private void ClickArchiveLeft(GameObject btn) {
		UpdateDisplay (indexArchive, indexArchive);
	}

	private void ClickArchiveMiddle(GameObject btn) {
		UpdateDisplay (indexArchive+1, indexArchive+1);
	}

	private void ClickArchiveRight(GameObject btn) {
		UpdateDisplay (indexArchive+2, indexArchive+2);
	}

	/// <summary>
	/// Both indices are read directly from ArchiveInfoData.datas and WealthLevelData.datas, so they
	/// must be valid for those tables; the next-tier lookups also read index + 1.
	/// </summary>
	private void UpdateDisplay(int archiveIndex, int wealthIndex) {
		imgBarge.spriteName = ArchiveInfoData.datas[archiveIndex].IconLarge;
		imgBargeForeground.spriteName = ArchiveInfoData.datas[archiveIndex].IconForeground;
		labelArchivement.text = string.Format(i18n.GetString(271), ArchiveInfoData.datas[archiveIndex].ArchiveName);
		labelScoreHint.text = i18n.GetString(272);

		// Below the top tier, shows current skill points against the next tier's threshold.
		// Example: archiveIndex 4 compares with datas[5].SkillPoint. At tier 9 with the player not
		// yet at 9, dashes replace the target. Otherwise only the points are shown.
		if (archiveIndex + 1 < 10) {
			labelScore.text = string.Format(i18n.GetString(279), ArchiveInfoManager.SkillPoint, ArchiveInfoData.datas[archiveIndex+1].SkillPoint);
		} else if (archiveIndex +1 == 10 && ArchiveInfoManager.GetCurrentArchivement().Id != 9) {
			labelScore.text = string.Format(i18n.GetString(279), ArchiveInfoManager.SkillPoint, "----------");
		} else {
			labelScore.text = string.Format(i18n.GetString(273), ArchiveInfoManager.SkillPoint);
		}

		labelArchivementHint.text = string.Format(i18n.GetString(164), ArchiveInfoData.datas[archiveIndex].N2OAddon);
		labelHint.text = i18n.GetString(275);
		labelWealth.text = string.Format(i18n.GetString(276), WealthLevelData.datas[wealthIndex].GetWealthName());
		labelWealthScore.text = i18n.GetString(277);

		// Same three cases as the archive score, using the next wealth level's wealthBegin and the
		// player's actual wealth level.
		if (wealthIndex + 1 < 10) {
			labelWealthScoreValue.text = string.Format(i18n.GetString(279), WealthManager.Wealth, WealthLevelData.datas[wealthIndex+1].wealthBegin);
		} else if (wealthIndex + 1 == 10 && WealthManager.GetWealthLevel() != 9) {
			labelWealthScoreValue.text = string.Format(i18n.GetString(279), WealthManager.Wealth, "------------");
		} else {
			labelWealthScoreValue.text = string.Format(i18n.GetString(273), WealthManager.Wealth);
		}

		labelWealthHint.text = string.Format(i18n.GetString(278), WealthLevelData.datas[wealthIndex].multiples);
	}

	/// <summary>
	/// Steps by three and clamps to 7: 0 → 3 → 6 → 7, and from 7 it stays at 7 (10 clamps back).
	/// The last step therefore moves by only one tier.
	/// </summary>
	private void NextArchive(GameObject btn) {
		indexArchive += 3;

		if (indexArchive > 6) {
			indexArchive = 7;
		}

		UpdateArchiveDisplay ();
	}

	/// <summary>
	/// Steps back by three and clamps at 0, so from 7 the pages are 4, 1, 0 rather than the groups
	/// InitDialog starts from.
	/// </summary>
	private void PreviousArchive(GameObject btn) {
		indexArchive -= 3;

		if (indexArchive < 0) {
			indexArchive = 0;
		}

		UpdateArchiveDisplay ();
	}

	/// <summary>
	/// Redraws all three slots from indexArchive. The slot whose index equals the current archive
	/// Id gets its name and skill points wrapped in NGUI colour markup.
	/// </summary>
	private void UpdateArchiveDisplay() {
		for (int i=0; i<3; i++) {
			imgLargeBargeBackground[i].spriteName = ArchiveInfoData.datas[indexArchive + i].IconLarge;
			imgLargeBargeForeground[i].spriteName = ArchiveInfoData.datas[indexArchive + i].IconForeground;

			if (indexArchive + i == ArchiveInfoManager.GetCurrentArchivement().Id) {
				labelArchiveName[i].text = "[FFE400]" + ArchiveInfoData.datas[indexArchive + i].ArchiveName + "[-]";
				labelSkillPoint[i].text = "[FFE400]" + ArchiveInfoData.datas[indexArchive + i].SkillPoint.ToString() + "[-]";
			} else {
				labelArchiveName[i].text = ArchiveInfoData.datas[indexArchive + i].ArchiveName;
				labelSkillPoint[i].text = ArchiveInfoData.datas[indexArchive + i].SkillPoint.ToString();
			}
		}
	}





	/// <summary>
	/// Starts panMain's scale-out and adds a new 0.2 s ease-out fade from alpha 1 to 0. Each call
	/// adds another TweenAlpha component.
	/// </summary>
	public void MoveOut()
	{

		panMain.GetComponent<SwitchScaleWidget>().Out();

		TweenAlpha tweenAlpha = gameObject.AddComponent<TweenAlpha>();
		tweenAlpha.from = 1;
		tweenAlpha.to = 0;
		tweenAlpha.duration = 0.2f;
		tweenAlpha.method = UITweener.Method.EaseOut;
	}

}

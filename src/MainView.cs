/*
 * Holds the main menu's buttons and the delegates MainController fills in its Awake, then binds
 * them in Start, which for objects active at scene load runs after every Awake. It also labels
 * buttons, shows the player's skill points, archive icon, name and avatar, and hides buttons
 * depending on conditions. PlayBackgroundMusic brings the tagged background audio in line with the
 * music setting.
 */
using System;
using UnityEngine;

public class MainView : AbstractView
{
	public LabelButtonWidget btnAbout;
	
	public LabelButtonWidget btnHelp;
	
	public LabelButtonWidget btnQuit;
	
	public LabelButtonWidget btnSetting;
	
	public LabelButtonWidget btnService;
	
	public LabelButtonWidget btnGarage;
	
	public LabelButtonWidget btnExam;
	
	public LabelButtonWidget btnOffline;
	
	public LabelButtonWidget btnMoreGame;

	public LabelButtonWidget btnAwardRank;
	
	public LabelButtonWidget btnArchive;
	
	public LabelButtonWidget btnUserInfo;
	
	public LabelButtonWidget btnGiftFirst;

    public LabelButtonWidget btnBigGift;
	
	public LabelButtonWidget btnOnline;

    public GameObject panelMain;
    
    public DrawerAnimationWidget panelAvatar;

    public DrawerAvatar drawerAvatar;
	

    public UIEventListener.VoidDelegate delAbout;
	
	public UIEventListener.VoidDelegate delHelp;
	
	public UIEventListener.VoidDelegate delQuit;
	
	public UIEventListener.VoidDelegate delSetting;
	
	public UIEventListener.VoidDelegate delOffline;
	
	public UIEventListener.VoidDelegate delShowGarage;
	
	public UIEventListener.VoidDelegate delExam;
	
	public UIEventListener.VoidDelegate delService;
	
	public UIEventListener.VoidDelegate delMoreGame;

	public UIEventListener.VoidDelegate delOnline;

	public UIEventListener.VoidDelegate delAwardRank;

	public AudioClip soundContinue;

    public GameObject logoSmall2;

    void Start()
    {
        btnAbout.SetDelegate(delAbout);
        btnAbout.SetLabel(i18n.LANG_234);
        btnQuit.SetDelegate(delQuit);
        btnQuit.SetLabel(i18n.LANG_64);
        btnSetting.SetDelegate(delSetting);
        btnSetting.SetLabel(i18n.LANG_251);
        btnHelp.SetDelegate(delHelp);

        btnOffline.SetDelegate(delOffline);
        btnOffline.SetLabel(i18n.LANG_59);
        btnExam.SetDelegate(delExam);
        btnExam.SetLabel(i18n.LANG_61);
        
        btnGarage.SetDelegate(delShowGarage);
        btnService.SetDelegate(delService);
        
        btnArchive.SetLabel(""+ArchiveInfoManager.SkillPoint);
        btnArchive.SetFGImg(ArchiveInfoManager.GetCurrentArchivement().Icon);
        
        btnUserInfo.SetLabel(GameSettings.HeroName);
        btnUserInfo.SetFGImg("Avatar_" + GameSettings.AvatarIndex);
       
        
        // The more-games button appears only when MainController assigned delMoreGame, which
        // depends on PlatformUtil.NeedShowMoreGames().
        if (delMoreGame != null)
        {
            btnMoreGame.gameObject.SetActive(true);
        }
        else
		{
			btnMoreGame.gameObject.SetActive(false);
		}
        btnGiftFirst.SetLabel(503);//礼包

        btnMoreGame.SetDelegate(delMoreGame);
        // Users flagged by OnlineSettings.IsBlackUser() lose the online and award-rank buttons,
        // and those delegates are never bound to them.
        if (OnlineSettings.IsBlackUser())
        {
            btnOnline.gameObject.SetActive(false);
            btnAwardRank.gameObject.SetActive(false);
        }
        else
        { 
            btnOnline.SetDelegate(delOnline);
            btnOnline.SetLabel(i18n.LANG_286);
            btnAwardRank.SetDelegate(delAwardRank);
            btnAwardRank.SetLabel(i18n.GetString(227));
        }

        // Channel ids beginning with "103" hide the second small logo.
        if (Payment.GetWMChannelID().StartsWith("103"))
        {
            logoSmall2.SetActive(false);
        }
    }

    public void PlayBackgroundMusic()
    {
        GameObject backgroundMusic = GameObject.FindGameObjectWithTag("SoundBackground");

        if (null != backgroundMusic)
        {
            // MusicSwitch 1 starts playback if it is stopped, and 0 stops it if it is playing;
            // other values, or no object with the tag, leave the audio untouched.
            switch (GameSettings.MusicSwitch)
            {
                case 1:
                    if (!backgroundMusic.audio.isPlaying)
                    {
                        backgroundMusic.audio.Play();
                    }
                    break;
                case 0:
                    if (backgroundMusic.audio.isPlaying)
                    {
                        backgroundMusic.audio.Stop();
                    }
                    break;
            }
        }
    }
    
}

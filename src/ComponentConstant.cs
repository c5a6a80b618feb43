/*
 * Static factory and cleanup for modal dialogs. Each Create method instantiates a prefab from
 * Resources and places it relative to a panel, falling back to the object tagged PanelRoot. It
 * then initializes the view with text and callbacks and, when a parent controller is given, pushes
 * the new controller onto it. Every Create method returns the dialog's controller. The Remove
 * methods find one object by tag and destroy it, returning whether one was found.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

public class ComponentConstant:MonoBehaviour
{
	/// <summary>
	/// Mutable statics rather than constants; GET_AWARD has no initializer, so it starts at 0 while
	/// AFTER_GAME is 1.
	/// </summary>
	public static int UPDATE_INFO_TYPE_AFTER_GAME = 1;
	public static int UPDATE_INFO_TYPE_GET_AWARD;
	
	/// <summary>
	/// Looks up PanelRoot itself and forwards to the overload that takes a panel.
	/// </summary>
	public static DialogCommonController CreateDialog(CommonController commonController, AbstractController parent, string msg,
	                                     UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		return CreateDialog(commonController, GameObject.FindGameObjectWithTag("PanelRoot"), parent, msg, delConfirm, delCancel);
	}
	
	/// <summary>
	/// Same as above, but forwards to the overload that also sets a title.
	/// </summary>
	public static DialogCommonController CreateDialog(CommonController commonController, AbstractController parent, string title, string msg,
	                                                  UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		return CreateDialog(commonController, GameObject.FindGameObjectWithTag("PanelRoot"), parent, title, msg, delConfirm, delCancel);
	}
	
	/// <summary>
	/// Base form for message dialogs; the title keeps whatever the prefab holds. With a null parent
	/// nothing is pushed, and the caller is left holding the returned controller.
	/// </summary>
	public static DialogCommonController CreateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg,
	                                     UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		
		// The dialog becomes a sibling of the panel, not a child, and copies the panel's local
		// position, scale and rotation so it overlays the same spot.
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		// The controller's Awake has already run inside Instantiate and set the view's own
		// delegates. InitDialog stores the caller's callbacks as the Additional pair, and the
		// view's Start binds the buttons on a later frame.
		gb.GetComponent<DialogCommonView>().InitDialog(commonController, msg, delConfirm, delCancel);
		
		if(null != parent)
		{
			parent.PushView(gb.GetComponent<DialogCommonController>());
		}
		
		return gb.GetComponent<DialogCommonController>();
	}
	
	/// <summary>
	/// Differs from the overload above only in passing a title to the view's InitDialog.
	/// </summary>
	public static DialogCommonController CreateDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, string msg,
	                                     UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		gb.GetComponent<DialogCommonView>().InitDialog(commonController, title, msg, delConfirm, delCancel);
		
		if(null != parent)
		{
			parent.PushView(gb.GetComponent<DialogCommonController>());
		}
		
		return gb.GetComponent<DialogCommonController>();
	}
	
	/// <summary>
	/// Builds the user-info input dialog; the check flags, upload flag and type are passed
	/// unchanged to InputCommonView. Confirm reports through an int delegate.
	/// </summary>
	public static InputCommonController CreateInputDialog(CommonController commonController, GameObject parentPanel, AbstractController parent, string title, string hint, string nickName, string relName, string phoneNumber, bool nickCheck, bool nameCheck, bool phoneCheck, bool needUpload, int type,
	                                     UIEventListener.IntDelegate delConfirm)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/InputUserInfoCommon"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}

		// Unlike the other dialogs, this one is parented inside the panel at its origin with unit
		// scale.
		gb.transform.parent = parentPanel.transform;
		gb.transform.localPosition = Vector3.zero;
		gb.transform.localScale = Vector3.one;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		gb.GetComponent<InputCommonView>().InitDialog(commonController, title, hint, nickName, relName, phoneNumber, nickCheck, nameCheck, phoneCheck, needUpload, type, delConfirm);
		
		if(null != parent)
		{
			parent.PushView(gb.GetComponent<InputCommonController>());
		}
		
		return gb.GetComponent<InputCommonController>();
	}
	
	/// <summary>
	/// Always placed against PanelRoot. Parent is pushed with no null check, so it must not be
	/// null.
	/// </summary>
	public static AbstractController CreateAlert(CommonController commonController, AbstractController parent, string title, string msg,
	                                             UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/DialogCommon"));
		GameObject parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		// InitAlert hides the cancel button and centres confirm, leaving a single-button alert.
		gb.GetComponent<DialogCommonView>().InitAlert(commonController, title, msg, delConfirm, delCancel);

		parent.PushView(gb.GetComponent<DialogCommonController>());

		return gb.GetComponent<DialogCommonController>();
	}
	
	
	/// <summary>
	/// The loading dialog shows only a message; its controller's Retain is called before the push.
	/// </summary>
	public static DialogLoadingController CreateDialogLoading(CommonController commonController, GameObject parentPanel, AbstractController parent, string msg)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/DialogLoading"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		gb.GetComponent<DialogLoadingView>().Init(commonController, msg);
		
		// Retain runs before PushView, so it applies by the time the parent receives the
		// controller.
		gb.GetComponent<DialogLoadingController>().Retain();

		if(null != parent)
		{
			parent.PushView(gb.GetComponent<DialogLoadingController>());
		}
		
		return gb.GetComponent<DialogLoadingController>();
	}
	
	/// <summary>
	/// The archive dialog takes only a close callback; its content comes from the archive and
	/// wealth managers.
	/// </summary>
	public static ArchiveDialogController CreateArchiveDialog(GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/DialogArchivement"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		gb.GetComponent<ArchiveDialogView>().InitDialog( delClose);
		
		if(null != parent)
		{
			parent.PushView(gb.GetComponent<ArchiveDialogController>());
		}
		
		return gb.GetComponent<ArchiveDialogController>();
	}

	/// <summary>
	/// Shop id 76 loads the big-gift prefab, matching the branch in GiftDialogController.GetGift
	/// that grants cars for that id. The view also receives the resolved parent panel.
	/// </summary>
	public static GiftDialogController CreateGiftDialog(int ShopInfoID, GameObject parentPanel, AbstractController parent, UIEventListener.VoidDelegate delClose)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load(ShopInfoID == 76 ? 
				"Prefab/Component/DialogBigGift" : "Prefab/Component/DialogGift"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		gb.GetComponent<GiftDialogView>().InitDialog(ShopInfoID, delClose, parentPanel);
		
		if(null != parent)
		{
			parent.PushView(gb.GetComponent<GiftDialogController>());
		}
		
		return gb.GetComponent<GiftDialogController>();
	}

	/// <summary>
	/// confirmStr is a string id for the confirm label; the default 5 is used unless a caller
	/// passes another. The cancel label is fixed in the view.
	/// </summary>
	public static DialogBuyWithCoinController CreateBuyDialog(CommonController commonController ,GameObject parentPanel, AbstractController parent, string title, int productCoins, ShopInfo suggest,
	                                                          UIEventListener.VoidDelegate delConfirm, UIEventListener.VoidDelegate delCancel, int confirmStr = 5)
	{
		GameObject gb = (GameObject)GameObject.Instantiate(Resources.Load("Prefab/Component/DialogBuyWithCoin"));
		
		if (null == parentPanel) {
			parentPanel = GameObject.FindGameObjectWithTag("PanelRoot");
		}
		
		gb.transform.parent = parentPanel.transform.parent;
		gb.transform.localPosition = parentPanel.transform.localPosition;
		gb.transform.localScale = parentPanel.transform.localScale;
		gb.transform.localEulerAngles = parentPanel.transform.localEulerAngles;
		
		gb.GetComponent<DialogBuyWithCoinView>().InitDialog(commonController, title, productCoins, suggest, delConfirm, delCancel, confirmStr);
		
		if(null != parent)
		{
			parent.PushView(gb.GetComponent<DialogBuyWithCoinController>());
		}
		
		return gb.GetComponent<DialogBuyWithCoinController>();
	}
	
	/// <summary>
	/// Destroys at most one object tagged DialogCommon, directly rather than through its
	/// controller's Remove. The destruction completes at the end of the frame.
	/// </summary>
	public static bool RemoveDialog()
	{
		GameObject Dialog = GameObject.FindGameObjectWithTag("DialogCommon");
		
		if (Dialog != null) {
			
			Destroy(Dialog);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same pattern for the loading dialog tag.
	/// </summary>
	public static bool RemoveDialogLoading()
	{
		GameObject Dialog = GameObject.FindGameObjectWithTag("DialogLoading");
		
		if (Dialog != null) {
			
			Destroy(Dialog);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same pattern for the ad dialog tag.
	/// </summary>
	public static bool RemoveDialogAd()
	{
		GameObject Dialog = GameObject.FindGameObjectWithTag("DialogAd");
		
		if (Dialog != null) {
			Destroy(Dialog);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same pattern for the archive dialog tag.
	/// </summary>
	public static bool RemoveDialogArchive()
	{
		GameObject Dialog = GameObject.FindGameObjectWithTag("DialogArchive");
		
		if (Dialog != null) {
			
			Destroy(Dialog);
			
			return true;
		}
		
		return false;
	}
}

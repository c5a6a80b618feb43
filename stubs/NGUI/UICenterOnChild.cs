// Stand-in for NGUI's UICenterOnChild: centres the scroll object (the grid's parent) on a child of
// the grid at once, then tells that child with the OnFinished message.
using UnityEngine;

public class UICenterOnChild : MonoBehaviour
{
	public Transform closestObj { get; set; }

	public void Recenter()
	{
		Transform scroll = transform.parent;
		if (closestObj == null)
		{
			// After a drag: the active child nearest the middle of the view.
			float middle = -scroll.localPosition.x;
			for (int i = 0; i < transform.childCount; i++)
			{
				Transform child = transform.GetChild(i);
				if (child.gameObject.activeSelf && (closestObj == null
					|| Mathf.Abs(child.localPosition.x - middle) < Mathf.Abs(closestObj.localPosition.x - middle)))
					closestObj = child;
			}
			if (closestObj == null)
				return;
		}
		scroll.localPosition = new Vector3(-closestObj.localPosition.x, scroll.localPosition.y, scroll.localPosition.z);
		closestObj.gameObject.SendMessage("OnFinished");
	}
}

/*
 * Pages through three pages, showing "n / 3" in pageLabel with next and previous clamped at 1 and
 * 3, and shows or hides rightFrame through a new ObjSetActive on each call.
 */
using UnityEngine;

public class PrepareButton : MonoBehaviour {

	public Transform rightFrame;
	int  page = 1;
	public UILabel pageLabel;

	// Use this for initialization
	void Start () {
		pageLabel.text = (page + " / 3").ToString();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void CallRightFrame()
	{
		ObjSetActive objSetActive = new ObjSetActive (rightFrame);
		objSetActive.SetActiveTure ();
	}

	public void SapRightFrame()
	{
		ObjSetActive objSetActive = new ObjSetActive (rightFrame);
		objSetActive.SetActiveFalse ();
	}

	public void TurnNextPage()
	{
		// At page 3 the call does nothing, so the label never reads past 3.
		if (page < 3) {
			page += 1;
			pageLabel.text = (page + " / 3").ToString();
		}
	}

	public void TurnBeforePage()
	{
		if (page > 1) {
			page -= 1;
			pageLabel.text = (page + " / 3").ToString();
		}
	}
}

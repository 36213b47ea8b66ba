/*
 * Panel offering a rewarded video for stamina. Enabling it shows an info ad and hides the close
 * button for three seconds. The video button checks the limits, records GET_POWER_TYPE as the ad
 * source and starts the video. AndroidGameManager.RewardLogic grants the life later.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class AddPowerPanel : MonoBehaviour {

	public GameObject freeAddPowerBtn;

	public GameObject closeBtn;

	public Text curAddNum;
	public float timeShow;
	public bool isStart;

	void OnEnable()
	{
		// Removing before adding keeps repeated enables from stacking duplicate click handlers.
		freeAddPowerBtn.GetComponent<Button>().onClick.RemoveListener(LookVideo);
		closeBtn.GetComponent<Button>().onClick.RemoveListener(ClosePanelLogic);
		freeAddPowerBtn.GetComponent<Button>().onClick.AddListener(LookVideo);
		closeBtn.GetComponent<Button>().onClick.AddListener(ClosePanelLogic);

		closeBtn.SetActive(false);
		isStart = true;
		AndroidGameManager.showInfoAd (600);
	}
	 


	void Update()
	{

		if (isStart) {
			timeShow += Time.deltaTime;
			// At 60 fps this is about 180 frames; timeShow goes back to 0 for the next enable.
			if (timeShow >= 3f) {
				closeBtn.SetActive (true);
				timeShow = 0;
				isStart = false;
			}
		}

	}



	public void LookVideo(){

		if (InitScript.lifes>=20 ) {
			ShowFlyText.ShowFlyTextLogic ("体力已经满了");
			Debug.LogError ("体力已经满了 飄字");
			return;

		}

		if (UserDataManager.GetInstance().GetLastAdCount()<=0) {
			ShowFlyText.ShowFlyTextLogic ("今日广告次数已经用完");
			return;

		}


		// This must come before showVideo, which reads this type for the charge request, and
		// before RewardLogic, which switches on it.
		UserDataManager.GetInstance ().SetLookAdFromType (GameConstants.GET_POWER_TYPE);
		GSJTK.TKEventOfValue ("TK_OPEN_VIDEO_CLICK_NEW_RIGHT", "GET_POWER_TYPE");

		bool  isCan = AndroidGameManager.canShowVideo ();

		if (!isCan) {
			return;
		}
		AndroidGameManager.showVideo();

		SendProtocolLogic.SendProtocol_AddLookAdCount ();

	}



	public void ClosePanelLogic(){

		gameObject.SetActive (false);
		AndroidGameManager.closeInfoAd ();

	}

	public void OpenPanelLogic(){
		gameObject.SetActive (true);
	}
}

/*
 * Shows the clock and battery level in the top bar each frame. Start finds the label and slider by
 * their full scene paths, and throws if any of them is missing.
 */
using System;
using UnityEngine;

public class ShowBatteryLevel : MonoBehaviour {

	private UILabel curTimeObj;

	private UILabel curBatteryObj;
	private UISlider batterySlider;

	// Use this for initialization
	void Start () {
		curTimeObj = GameObject.Find("UI Root/UI_Top_Teg/curTime").GetComponent<UILabel>();
		curTimeObj.enabled =true;
		
		curBatteryObj = GameObject.Find("UI Root/UI_Top_Teg/curBatteryState").GetComponent<UILabel>();
		
		curBatteryObj.enabled =true;
		
		batterySlider = GameObject.Find("UI Root/UI_Top_Teg/bg_battery_frame").GetComponent<UISlider>();
		batterySlider.gameObject.GetComponent<UISprite>().enabled =true;
	}
	
	// Update is called once per frame
	void Update () {
		curTimeObj.text = System.DateTime.Now.ToString("HH:mm");
		batterySlider.value = SystemInfo.batteryLevel;
		// batteryLevel runs from 0 to 1 and the percentage is truncated, so 0.734 shows "73%". On
		// devices that report no battery, the level is -1, which shows "-100%".
		curBatteryObj.text = Convert.ToString ((int)(SystemInfo.batteryLevel*100))+"%";
	}
}

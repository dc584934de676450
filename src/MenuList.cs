/*
 * show draws nothing while hidden; while shown it draws a box and two 30-unit buttons at y+10 and
 * y+50 inside the stored rect, and changState flips between the two states.
 */
using UnityEngine;

/// <summary>
/// The tool bar's drop-down menu: opens the settings form or quits the client.
/// </summary>
public class MenuList
{
	public MenuListState DisplayState;
	private Rect position;
	private SettingForm settingForm;

	public MenuList(MenuListState state, Rect position, SettingForm settingForm)
	{
		DisplayState = state;
		this.position = position;
		this.settingForm = settingForm;
	}

	public Rect Position
	{
		get { return position; }
	}

	public void changState()
	{
		DisplayState = DisplayState == MenuListState.HIDE_MENULIST ? MenuListState.SHOW_MENULIST : MenuListState.HIDE_MENULIST;
	}

	public void show()
	{
		if (DisplayState == MenuListState.HIDE_MENULIST)
		{
			return;
		}
		// Immediate-mode GUI: this must run from OnGUI every frame, and a button returns true only
		// in the frame it is clicked.
		GUI.Box(position, string.Empty, "menu_bk");
		if (GUI.Button(new Rect(position.x, position.y + 10f, position.width, 30f), "游戏设置"))
		{
			settingForm.DisplayState = SettingFormState.SHOW_FORM;
			DisplayState = MenuListState.HIDE_MENULIST;
		}
		if (GUI.Button(new Rect(position.x, position.y + 50f, position.width, 30f), "退出游戏"))
		{
			Common.CloseClient();
		}
	}
}

using UnityEngine;

/// <summary>
/// The tool bar's settings window: whether others may chat in secret and invite to a desk
/// (UserPrefs, 0 = allowed, 1 = not).
/// </summary>
public class SettingForm
{
	public SettingFormState DisplayState;
	private Rect position;

	public SettingForm(Rect position, SettingFormState state)
	{
		this.position = position;
		DisplayState = state;
	}

	public void show()
	{
		if (DisplayState == SettingFormState.HIDE_FORM)
		{
			return;
		}
		UserPrefs prefs = UserPrefs.getInstance();
		GUI.Box(position, string.Empty, "setting_bk");
		prefs.IsAllowChatInSecret = GUI.Toggle(new Rect(position.x + 40f, position.y + 80f, 300f, 25f), prefs.IsAllowChatInSecret == 0, "允许陌生人私聊", "toggle") ? 0 : 1;
		prefs.IsAllowInvited = GUI.Toggle(new Rect(position.x + 40f, position.y + 120f, 300f, 25f), prefs.IsAllowInvited == 0, "允许邀请我加入游戏", "toggle") ? 0 : 1;
		if (GUI.Button(new Rect(position.x + position.width - 30f, position.y + 10f, 16f, 16f), string.Empty, "bt_close"))
		{
			DisplayState = SettingFormState.HIDE_FORM;
		}
	}
}

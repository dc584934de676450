/*
 * Draws the top toolbar on each GUI pass: the logo, the menu button, the screenshot button, the
 * drop-down menu list and the settings form. The menu list is built with the settings form, so
 * both share one SettingForm instance. While GlobalClass.IsCircleBaoMing is true, the two buttons
 * are drawn as labels, which look the same but take no clicks.
 */
using System;
using System.Linq;
using UnityEngine;

public class ToolBar
{
    Rect logoPosition = new Rect(10, 0, 48, 48);
    Rect menuBtnPosition = new Rect(914, 10, 56, 21);
    Rect screenCaptorBtnPosition = new Rect(972, 10, 23, 21);
    MenuList menuList;
    //设置界面
    public SettingForm settingForm;
    //截屏图片保存路径
    string screenCaptorPhotoFilePath = string.Empty;

    /// <summary>
    /// 构造函数
    /// </summary>
    public ToolBar()
    {
        // Both are created in their hidden state.
        settingForm = new SettingForm(new Rect(267f, 199f, 491f, 371f), SettingFormState.HIDE_FORM);
        menuList = new MenuList(MenuListState.HIDE_MENULIST, new Rect(914, 30, 103, 129), this.settingForm);
    }

    /// <summary>
    /// 显示工具条上的元素
    /// </summary>
    public void show()
    {
        Logo.draw(GUI.skin.GetStyle("gameLogo").normal.background, logoPosition);

        if (!GlobalClass.IsCircleBaoMing)
        {
            //显示游戏菜单按钮
            if (GUI.Button(menuBtnPosition, string.Empty, "bt_menu"))
            {
                //调整菜单列表状态
                menuList.changState();
            }

            //截屏
            if (GUI.Button(screenCaptorBtnPosition, string.Empty, "bt_captureScreen"))
            {
                screenCaptorPhotoFilePath = ScreenCaptor.captureScreenShot();
            }
        }
        else
        {
            GUI.Label(menuBtnPosition, string.Empty, "bt_menu");
            //截屏
            GUI.Label(screenCaptorBtnPosition, string.Empty, "bt_captureScreen");
        }

        // A mouse release outside both the menu list and the menu button hides the list; releases
        // on the button are excluded so that its own toggle is not undone.
        if (Event.current.type == EventType.MouseUp)
        {
            //鼠标抬起时既不在菜单列表上也不在菜单按钮上，则隐藏菜单列表
            if (!(menuList.Position.Contains(Event.current.mousePosition) || menuBtnPosition.Contains(Event.current.mousePosition)))
            {
                menuList.DisplayState = MenuListState.HIDE_MENULIST;
            }
        }

        //菜单列表
        menuList.show();

        //设置界面
        settingForm.show();
    }
}

/*
 * Static factory of Unity GUIStyle objects, building one new instance per call from a font, size,
 * color, style, alignment, wrap flag or background texture. Most overloads load the "msyh" entry
 * from LoadingRes.Fonts, reached through the static import of AssetsLoader; the as Font cast
 * yields null when that entry is not a Font. Overloads that take a Font use the caller's font
 * instead, and the three-argument color overload forwards a null font, so its style keeps
 * GUIStyle's default font. Except for the (int, Color) overload, a given color is applied to the
 * normal, active, hover and focused states alike.
 */
using UnityEngine;
using static AssetsLoader;

public class SetGUIStyle {

	/// <summary>
	/// 设置指定位置的字体样式
	/// </summary>
	/// <param name="algin">文字对齐方式</param>
	/// <returns></returns>
	public static GUIStyle SetFontStyle(TextAnchor algin)
	{		
        // Sets only font and alignment; size and colors keep the defaults of a new GUIStyle.
        GUIStyle gs = new GUIStyle { 
			font=LoadingRes.Fonts["msyh"] as Font,
			alignment = algin,
		};
		return gs;
	}


	/// <summary>
	/// 重新设定字体大小
	/// </summary>
	/// <param name="fontsize">判断字体大小</param>
	/// <returns></returns>
	public static GUIStyle SetFontStyle(int fontsize)
	{
        // Also the base for the (int, Color) overload further down, which adds a color on top.
        GUIStyle gs = new GUIStyle
        {
            fontSize = fontsize,
            font = LoadingRes.Fonts["msyh"] as Font
        };

        return gs;
	}



   /// <summary>
   /// 重新设定指定的字体样式
   /// </summary>
   /// <param name="fontSize">文字大小</param>
   /// <param name="fontColor">文字颜色</param>
   /// <param name="fontstyle">文字风格</param>
   /// <returns></returns>
	public static GUIStyle SetFontStyle(int fontSize, Color fontColor, FontStyle fontstyle, TextAnchor algin)
	{
        GUIStyle gs = new GUIStyle();

			gs.normal.textColor = fontColor; 
        
			gs.fontSize = fontSize;

			gs.normal.textColor = fontColor;
			// The same color in every state keeps the text from changing color when hovered,
			// pressed or focused.
			gs.active.textColor = fontColor;
			gs.hover.textColor = fontColor;
			gs.focused.textColor = fontColor;

			gs.fontStyle = fontstyle;

			gs.alignment = algin;

	    gs.font = LoadingRes.Fonts["msyh"] as Font;
		 
		 return gs;
	}

    /// <summary>
    /// 重新设定指定的字体样式
    /// </summary>
    /// <param name="fontSize">字体大小</param>
    /// <param name="fontColor">字体颜色</param>
    /// <param name="fontstyle">字体风格</param>
    /// <returns></returns>
	public static GUIStyle SetFontStyle(int fontSize, Color fontColor, FontStyle fontstyle)
	{
		// The null Font selects the overload below, which then skips its font assignment; no
		// alignment is set on this path.
		return SetFontStyle(fontSize, fontColor,fontstyle,(Font)null);
	}

    /// <summary>
    /// 创建文本GUIStyle
    /// </summary>
    /// <param name="fontSize">文字大小</param>
    /// <param name="fontColor">文字颜色</param>
    /// <param name="fontstyle">文字风格</param>
    /// <param name="font">文字字体</param>
    /// <returns></returns>
	public static GUIStyle SetFontStyle(int fontSize, Color fontColor, FontStyle fontstyle,Font font)
	{
        GUIStyle gs = new GUIStyle();

        // A null font leaves the new style's default font in place.
        if(font!=null)
        {
            gs.font = font;
        }

			gs.normal.textColor = fontColor; 

			gs.fontSize = fontSize;
			 
			gs.normal.textColor = fontColor;
			gs.active.textColor = fontColor;
            gs.hover.textColor = fontColor;
            gs.focused.textColor = fontColor;

			gs.fontStyle = fontstyle;

		return gs;

	}


    /// <summary>
    /// 创建背景GUIStyle
    /// </summary>
    /// <param name="tx"></param>
    /// <returns></returns>
	public static GUIStyle SetFontStyle(Texture2D tx)
	{
        // Background-only style for the normal state; no font, size or color is set.
        GUIStyle gs = new GUIStyle { 
	
			normal = {background = tx} 
		};

		return gs;
	
	}



    /// <summary>
    /// 重新设定指定的字体样式
    /// </summary>
    /// <param name="fontSize">文字大小</param>
    /// <param name="fontColor">文字颜色</param>
    /// <param name="fontstyle">文字风格</param>
    /// <param name="wordWrap">是否换行</param>
    /// <returns></returns>
    public static GUIStyle SetFontStyle(int fontSize, Color fontColor, FontStyle fontstyle, bool wordWrap)
    {
        GUIStyle gs = new GUIStyle();

        gs.normal.textColor = fontColor;

        gs.fontSize = fontSize;

        gs.normal.textColor = fontColor;
        gs.active.textColor = fontColor;
        gs.hover.textColor = fontColor;
        gs.focused.textColor = fontColor;

        gs.fontStyle = fontstyle;
        
        gs.font = LoadingRes.Fonts["msyh"] as Font;
        
        // Only turns wrapping on; passing false keeps the default of a new GUIStyle.
        if(wordWrap)
        {
            gs.wordWrap = true;
        }
        return gs;
    }

    /// <summary>
    /// 根据font样式dedaoGUIStyle
    /// </summary>
    /// <param name="font"></param>
    /// <returns></returns>
    public static GUIStyle SetFontStyle(Font font)
    {
        GUIStyle gs = new GUIStyle {
            font=font,
        };

        return gs;
    }

    /// <summary>
    /// 根据文字大小和颜色得到GUIStyle
    /// </summary>
    public static GUIStyle SetFontStyle(int fontSize, Color fontColor)
    {
        GUIStyle gs = SetFontStyle(fontSize);
        // Color is set for the normal state only, unlike the other overloads that take a color.
        gs.normal.textColor = fontColor;
        return gs;
    }


   /// <summary>
   /// 样式设置 及文本是否换行
   /// </summary>
   /// <param name="fontSize">文字大小</param>
   /// <param name="fontColor">文字颜色</param>
   /// <param name="fontstyle">文字风格</param>
   /// <param name="wordWrap">文字是否换行</param>
   /// <param name="font">字体风格</param>
   /// <returns></returns>
    public static GUIStyle SetFontStyle(int fontSize, Color fontColor, FontStyle fontstyle, bool wordWrap,Font font)
    {
        // The font is assigned exactly as passed, null included, with no fallback to the msyh
        // font.
        GUIStyle gs = new GUIStyle {

        font=font,

        normal={textColor=fontColor},

        fontSize=fontSize,

        fontStyle=fontstyle

        };

        gs.normal.textColor = fontColor;
        gs.active.textColor = fontColor;
        gs.hover.textColor = fontColor;
        gs.focused.textColor = fontColor;


        if (wordWrap)
        {
            gs.wordWrap = true;
        }

        return gs;
    }

}

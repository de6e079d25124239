/*
 * Static helpers, exposed to Lua by XLua's LuaCallCSharp attribute, that move NGUI scroll views
 * and tint every UIWidget under a transform gray or white.
 */
using UnityEngine;
using XLua;

/**
 * @Description UI 工具类
 */
[LuaCallCSharp]
public class UITools 
{
	private const string TAG="UITools ";

	//scrollview滚动窗口滚动到被调焦点位置
	public static void SetScrollViewProcess(GameObject scrollViewObj, Vector3 vec)
	{
		// Animates the panel toward vec with a spring strength of 100 instead of jumping there.
		SpringPanel.Begin (scrollViewObj, vec, 100f);
	}

	//重新设定ScrollView的坐标
	public static void ScrollToDistance(UIScrollView scrollView, float distance)
	{
		scrollView.Scroll (distance);
	}

	//UI置灰
	public static void SetUIGray(Transform uiTrans)
	{
		// GetComponentsInChildren includes uiTrans itself but skips inactive children.
		UIWidget[] uiRenders = uiTrans.GetComponentsInChildren<UIWidget> ();
		for (int i=0;i<uiRenders.Length;i++) 
		{
			uiRenders [i].color = Color.gray;
		}
	}

	//UI置白
	public static void SetUIWhite(Transform uiTrans)
	{
		UIWidget[] uiRenders = uiTrans.GetComponentsInChildren<UIWidget> ();
		for (int i=0;i<uiRenders.Length;i++) 
		{
			uiRenders [i].color = Color.white;
		}
	}
    
}

using UnityEngine;

/// <summary>
/// 这个播放是播放一个从左到右，下到上排列的图集
/// </summary>
public class SpriteAnim3 : MonoBehaviour {
	/// <summary>
	/// 间隔
	/// </summary>
	public float interval;
	
	/// <summary>
	/// 列 (左右)
	/// </summary>
	public int lie;

	/// <summary>
	/// 行 (上下)
	/// </summary>
	public int han;
	
	/// <summary>
	/// 播放循环次数, 0 是循环播放
	/// </summary>
	public int iLoopTimes;
	
	/// <summary>
	/// 当前针
	/// </summary>
	int _curFrame;

	/// <summary>
	/// 总针
	/// </summary>
	int _totalFrame;
	
	int _x;
	int _y;
	float _xOffset;
	float _yOffset;
	
	float _wOffset;
	float _hOffset;
	
	Rect rect;
	
	float _timer;
	
	bool bPlayEnd = false;
	
	/// <summary>
	/// 动画图片的排列顺序是否反序
	/// </summary>
	public bool isReverse;
	UITexture tex;
	// Use this for initialization
	void Start () {
		_curFrame=0;
		_timer=Time.time;
		// Zero rows or columns would divide by zero below; Update also returns early for them and
		// for a negative loop count.
		if(lie==0||han==0)
		{
			Debug.LogError("lie和han不能为0");
			return;
		}
		
		if(iLoopTimes<0)
		{
			Debug.LogError("iLoopTimes小于0");
			return;
		}
		bPlayEnd = false;
		
		_totalFrame=lie*han;
		
		if(isReverse)
		{
			_curFrame = -1;
		}
		else
		{
			// Non-reverse play counts down from the last frame; reverse play counts up from 0. Update
			// steps before it shows, so each starts one step outside the sheet.
			_curFrame = _totalFrame;
		}

    tex=transform.GetComponent<UITexture>();
		_wOffset=1.0f/lie;
		_hOffset=1.0f/han;
		
	  rect = new Rect();
	  rect.width = _wOffset;
	  rect.height = _hOffset;
	}

	public bool GetPlayeStatus(){
		return bPlayEnd;
	}
	
	// Update is called once per frame
	void Update () {
		if((lie==0||han==0||iLoopTimes<0))
		{
			return;
		}
		if(bPlayEnd)
		return;
		
	  // At most one frame advances per Update, however long the frame took.
	  if(Time.time>_timer+interval)
		{
			if(isReverse)
			{
				_curFrame++;
				if(_curFrame>=_totalFrame)
				{
					_curFrame = 0;
					// 0是循环播放
					if(iLoopTimes>0)
					{
						iLoopTimes--;
						if(iLoopTimes==0)
						{
							bPlayEnd = true;
							return;
						}
					}
				}
			}
			else
			{
				_curFrame--;
				if(_curFrame<0)
				{
					_curFrame = _totalFrame-1;
					// 0是循环播放
					if(iLoopTimes>0)
					{
						iLoopTimes--;
						if(iLoopTimes==0)
						{
							bPlayEnd = true;
							return;
						}
					}
				}
			}
			
			_x=_curFrame%lie;
			// Rows count from the bottom in UV space, so frame 0 maps to the top row: with 4
			// columns and 2 rows, frame 0 gives y 1 and frame 5 gives y 0.
			_y=han-1 -_curFrame/lie;
			
			_xOffset=(float)_x/lie;
			_yOffset=(float)_y/han;
			
		   rect.x = _xOffset;
		   rect.y = _yOffset;

         // Needs a UITexture on the same object; Start does not check for it.
         tex.uvRect=rect;

			
			_timer=Time.time;
		}
	}
	
	/// <summary>
	/// Sets the frame only; bPlayEnd and iLoopTimes stay as they are.
	/// </summary>
	public void Rest()
	{
		_curFrame=0;
	}
}

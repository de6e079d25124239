using System;
using System.Collections;
using System.Runtime.InteropServices;
using UnityEngine;

namespace PokerUtil
{
	/// <summary>
	/// 控制窗体
	/// </summary>
	public sealed class UnityWindowMsg
	{
		/// <summary>
		/// Maps a process id to its cached top-level window handle.
		/// </summary>
		private static Hashtable processWnd = new Hashtable();

		static bool IsWndHooked = false;

		/// <summary>
		/// g_pHookProc is kept in a static field so the delegate whose function pointer is handed
		/// to Windows stays reachable and is not garbage-collected while hooked.
		/// </summary>
		static WindowProc g_pWinProc = null;

		static WindowProc g_pHookProc = null;
		
		#region 结构体
		/// <summary>
		/// Pack=1 sequential layout matches the native POINT of two 32-bit ints.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		[Serializable]
		public struct POINT
		{
			public int x;
			public int y;
		}
		
		/// <summary>
		/// Filled by GetWindowRect, so its third and fourth ints hold the right and bottom edges,
		/// not width and height; only left and top are read.
		/// </summary>
		[StructLayout(LayoutKind.Sequential, Pack = 1)]
		[Serializable]
		public struct RECT
		{
			public int left;
			public int top;
			public int width;
			public int height;
		}
		#endregion
		
		#region 窗体消息处理
		/// <summary>
		/// 编辑状态
		/// </summary>
		private enum MOUSE_STATUS
		{
			NULL,
			CAPTION,
			MIN,
			CLOSE
		}
		

		/// <summary>
		/// x and y hold the cursor position and ori_x and ori_y the window's top-left corner when a
		/// caption drag starts.
		/// </summary>
		private static int x = 0;
		private static int y = 0;
		
		private static int ori_x = 0;
		private static int ori_y = 0;
		
		/// <summary>
		/// Records which non-client area the left button went down on, so the button-up can be
		/// matched against it.
		/// </summary>
		private static MOUSE_STATUS mouse_down = MOUSE_STATUS.NULL;
		#endregion
		
		#region 常量
		/// <summary>
		/// 获取系统信息SM_CXSCREEN
		/// </summary>
		public const int  SM_CXSCREEN = 0;
		/// <summary>
		/// 获取系统信息SM_CYSCREEN
		/// </summary>
		public const int  SM_CYSCREEN =1;
		
		/// <summary>
		/// The GWL_WNDPROC
		/// </summary>
		public const int GWL_WNDPROC = -4;
		/// <summary>
		/// The old window procedure
		/// </summary>
		static IntPtr oldWndProc;
		
		
		/// <summary>
		/// WM_LBUTTONUP消息
		/// </summary>
		public const uint WM_LBUTTONUP = 0x202;
		/// <summary>
		/// WM_MOUSEMOVE消息
		/// </summary>
		public const uint WM_MOUSEMOVE = 0x200;
		/// <summary>
		/// The wm_ncmousemove
		/// </summary>
		public const uint WM_NCMOUSEMOVE = 0X00A0;
		/// <summary>
		/// The wm_nclbuttondown
		/// </summary>
		public const uint WM_NCLBUTTONDOWN = 0x00A1;
		/// <summary>
		/// The w m_ NCLBUTTONUP
		/// </summary>
		public const uint WM_NCLBUTTONUP = 0x00A2;
		/// <summary>
		/// The w m_ NCLBUTTONDBLCLK
		/// </summary>
		public const uint WM_NCLBUTTONDBLCLK = 0x00A3;
		/// <summary>
		/// The wm_ncrbuttondown
		/// </summary>
		public const uint WM_NCRBUTTONDOWN = 0x00A4;
		/// <summary>
		/// The w m_ NCRBUTTONUP
		/// </summary>
		public const uint WM_NCRBUTTONUP = 0x00A5;
		/// <summary>
		/// The w m_ NCRBUTTONDBLCLK
		/// </summary>
		public const uint WM_NCRBUTTONDBLCLK = 0x00A6;
		/// <summary>
		/// The wm_ncmbuttondown
		/// </summary>
		public const uint WM_NCMBUTTONDOWN = 0x00A7;
		/// <summary>
		/// The w m_ NCMBUTTONUP
		/// </summary>
		public const uint WM_NCMBUTTONUP = 0x00A8;
		/// <summary>
		/// The wm_initmenu
		/// </summary>
		public const uint WM_INITMENU = 0X116;
		/// <summary>
		/// The wm_syscommand
		/// </summary>
		public const uint WM_SYSCOMMAND = 0x0112;
		
		/// <summary>
		/// The HTCAPTION
		/// </summary>
		public const uint HTCAPTION = 0X00000002;
		/// <summary>
		/// The HTMINBUTTON
		/// </summary>
		public const uint HTMINBUTTON = 0X00000008;
		/// <summary>
		/// The HTCLOSE
		/// </summary>
		public const uint HTCLOSE = 0X00000014;
		
		/// <summary>
		/// The SC_MINIMIZE
		/// </summary>
		public const int SC_MINIMIZE = 0xF020; // 最小化窗口
		/// <summary>
		/// The SC_MAXIMIZE
		/// </summary>
		public const int SC_MAXIMIZE = 0XF030;
		/// <summary>
		/// 两个时将活动窗口切换到下一个大窗口
		/// </summary>
		public const int SC_NEXTWINDOW = 0XF040;
		/// <summary>
		///  活动窗口切换到上一个大窗口
		/// </summary>
		public const int SC_PREVWINDOW = 0XF050;
		/// <summary>
		/// The SC_CLOSE
		/// </summary>
		public const int SC_CLOSE = 0xF060; // 关闭窗口
		
		/// <summary>
		/// The HWND_TOP
		/// </summary>
		public const int HWND_TOP = 0;
		/// <summary>
		/// The SWP_NOSIZE
		/// </summary>
		public const int SWP_NOSIZE = 1;
		/// <summary>
		/// The SWP_NOMOVE
		/// </summary>
		public const int SWP_NOMOVE = 2;
		/// <summary>
		/// The SWP_NOZORDER
		/// </summary>
		public const int SWP_NOZORDER = 4;
		#endregion

        /// <summary>
        /// 窗体枚举回调
        /// </summary>
        /// <param name="hwnd">window</param>
        /// <param name="lParam">l param</param>
        /// <returns></returns>
        public delegate bool WNDENUMPROC(IntPtr hwnd, uint lParam);
		
		/// <summary>
		/// Enums the windows.
		/// </summary>
		/// <returns><c>true</c>, if windows was enumed, <c>false</c> otherwise.</returns>
		/// <param name="lpEnumFunc">lp enum func.</param>
		/// <param name="lParam">l param.</param>
		[DllImport("user32.dll", SetLastError=true)]
		public static extern bool EnumWindows(WNDENUMPROC lpEnumFunc, uint lParam);
		
		/// <summary>
		/// Gets the parent.
		/// </summary>
		/// <returns>The parent.</returns>
		/// <param name="hWnd">window.</param>
		[DllImport("user32.dll", SetLastError=true)]
		public static extern IntPtr GetParent(System.IntPtr hWnd);
		
		/// <summary>
		/// Gets the window thread process identifier.
		/// </summary>
		/// <returns>The window thread process identifier.</returns>
		/// <param name="hWnd">window</param>
		/// <param name="lpdwProcessId">lpdw process identifier.</param>
		[DllImport("user32.dll")]
		public static extern uint GetWindowThreadProcessId(
			System.IntPtr hWnd,
			ref uint lpdwProcessId);
		
		/// <summary>
		/// Determines whether this instance is window the specified hWnd.
		/// </summary>
		/// <returns><c>true</c> if this instance is window the specified hWnd; otherwise, <c>false</c>.</returns>
		/// <param name="hWnd">Window</param>
		[DllImport("user32.dll")]
		public static extern bool IsWindow(System.IntPtr hWnd);
		
		/// <summary>
		/// Flashs the window.
		/// </summary>
		/// <returns><c>true</c>, if window was flashed, <c>false</c> otherwise.</returns>
		/// <param name="hWnd">window.</param>
		/// <param name="bInvert">b invert.</param>
		[DllImport("user32.dll")]
		public static extern bool FlashWindow(System.IntPtr hWnd,
			long bInvert);		// 闪烁窗口
		
		/// <summary>
		/// Gets the active window.
		/// </summary>
		/// <returns>The active window.</returns>
		[DllImport("user32.dll")]
		public static extern System.IntPtr GetActiveWindow(); // 获取活动窗口
		
		/// <summary>
		/// Sets the capture.
		/// </summary>
		/// <returns>The capture.</returns>
		/// <param name="hWnd">window.</param>
		[DllImport("user32.dll")]
		public static extern System.IntPtr SetCapture(System.IntPtr hWnd); // 拦截鼠标
		
		/// <summary>
		/// Releases the capture.
		/// </summary>
		/// <returns>The capture.</returns>
		[DllImport("user32.dll")]
		public static extern long ReleaseCapture(); // 释放拦截
		
		/// <summary>
		/// Sets the window position.
		/// </summary>
		/// <returns>The window position.</returns>
		/// <param name="hWnd">Window.</param>
		/// <param name="pos">Position.</param>
		/// <param name="x">The x coordinate.</param>
		/// <param name="y">The y coordinate.</param>
		/// <param name="width">Width.</param>
		/// <param name="height">Height.</param>
		/// <param name="flag">Flag.</param>
		[DllImport("user32.dll")]
		public static extern long SetWindowPos(
			System.IntPtr hWnd,
			int pos,
			int x,
			int y,
			int width,
			int height,
			int flag);					// 设置窗口位置
		
		/// <summary>
		/// Gets the cursor position.
		/// </summary>
		/// <returns>The cursor position.</returns>
		/// <param name="point">Point.</param>
		[DllImport("user32.dll")]
		public static extern long GetCursorPos(System.IntPtr point);
		
		/// <summary>
		/// Gets the window rect.
		/// </summary>
		/// <returns>The window rect.</returns>
		/// <param name="hWnd">window.</param>
		/// <param name="point">Point.</param>
		[DllImport("user32.dll")]
		public static extern long GetWindowRect(
			System.IntPtr hWnd,
			System.IntPtr point);		// 获取窗口大小
		
		/// <summary>
		/// The window procedure is pointer-sized: a 32-bit player reads and writes it with
		/// GetWindowLong and SetWindowLong, a 64-bit player with their Ptr forms.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern System.IntPtr GetWindowLong(
			System.IntPtr hWnd,
			int index);					// 获取GWL
		
		[DllImport("user32.dll")]
		public static extern System.IntPtr GetWindowLongPtr(
			System.IntPtr hWnd,
			int index);
		
		[DllImport("user32.dll")]
		public static extern System.IntPtr SetWindowLong(
			System.IntPtr hWnd,
			int index,
			System.IntPtr dwNewLong);	// 设置GWL
		
		[DllImport("user32.dll")]
		public static extern System.IntPtr SetWindowLongPtr(
			System.IntPtr hWnd,
			int index,
			System.IntPtr dwNewLong);
		
		/// <summary>
		/// Passes the message on to the window procedure that was replaced by the hook; wParam,
		/// lParam and the result are pointer-sized.
		/// </summary>
		[DllImport("user32.dll")]
		public static extern System.IntPtr CallWindowProc(
			System.IntPtr oldWndProc,
			System.IntPtr hwnd,
			uint msg,
			System.IntPtr wParam,
			System.IntPtr lParam);		// 执行回调
		
		[DllImport("user32.dll")]
		public static extern System.IntPtr DefWindowProc(
			System.IntPtr hwnd,
			uint msg,
			System.IntPtr wParam,
			System.IntPtr lParam);		// 默认执行回调
		
		[DllImport("user32.dll")]
		public static extern bool PostMessage(
			System.IntPtr hWnd,
			uint iMsgType,
			int wParam,
			int lParam);				// 执行消息

        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        public static extern bool SetWindowTextW(System.IntPtr hWnd, string title);				// 窗口标题
		
		[DllImport("kernel32.dll")]
		public static extern void SetLastError(uint dwErrCode);	// 设置错误

		
		/// <summary>
		/// Bound to the ANSI entry point SendMessageA.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "SendMessageA")]
		public static extern int SendMessage(
			IntPtr hwnd,
			int wMsg,
			IntPtr wParam,
			IntPtr lParam);	
		
		//获取当前的分辨率       
		[DllImport("user32")]
		public static extern int GetSystemMetrics(int nIndex);
		
		/// <summary>
		/// Signature shared by the installed hook and the callback supplied to HookWndProc.
		/// </summary>
		public delegate IntPtr WindowProc(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

       /// <summary>
       /// Sets the window title.
       /// </summary>
       /// <param name="title">Title.</param>
       public static void SetWindowTitle (string title) 
		{
			SetWindowTextW(GetCurrentWindowHandle(), title );
		}
		
		/// <summary>
		/// Gets the current window handle.
		/// </summary>
		/// <returns>The current window handle.</returns>
		public static System.IntPtr GetCurrentWindowHandle() 
		{
			// Returns the cached handle while it is still a window; otherwise enumerates top-level
			// windows again, and returns IntPtr.Zero if none belongs to this process.
			System.IntPtr window = System.IntPtr.Zero;
			
			uint currentId = (uint)System.Diagnostics.Process.GetCurrentProcess().Id;
			
			// 判断是否有缓存的窗口句柄.
			object hwnd = UnityWindowMsg.processWnd[currentId];
			if (hwnd != null)
			{
				window = (System.IntPtr)hwnd;
				
				// 窗口句柄是否有效.
				if (window != System.IntPtr.Zero && UnityWindowMsg.IsWindow(window))
					return window;
				
				window = System.IntPtr.Zero;
			}
			
			// 枚举windows窗口，取得匹配的句柄.
			bool ret = UnityWindowMsg.EnumWindows(new UnityWindowMsg.WNDENUMPROC(EnumWindowsProc), currentId);
			// EnumWindowsProc stops the enumeration by returning false with the last error set to
			// 0, so false with error 0 and a cached entry means a match was found.
			if (! ret && System.Runtime.InteropServices.Marshal.GetLastWin32Error() == 0
			    && UnityWindowMsg.processWnd[currentId] != null)
			{
				hwnd = UnityWindowMsg.processWnd[currentId];
				window = (System.IntPtr)hwnd;
			}
			
			return window;
		}
		
		/// <summary>
		/// Takes the first top-level window owned by the process id passed in lParam, caches it,
		/// and returns false to end EnumWindows.
		/// </summary>
		private static bool EnumWindowsProc(System.IntPtr hwnd, uint lParam) 
		{
			// 判断进程ID是否匹配.
			uint processId = 0;
			
			// 顶层窗口
			if (UnityWindowMsg.GetParent(hwnd) == System.IntPtr.Zero)
			{
				UnityWindowMsg.GetWindowThreadProcessId(hwnd, ref processId);
				if (processId == lParam)
				{
					UnityWindowMsg.processWnd[processId] = hwnd;
					
					// Clearing the last error lets the caller tell an early stop from a real
					// EnumWindows failure.
					UnityWindowMsg.SetLastError(0);
					return false;
				}
			}
			
			return true;
		}
		
		/// <summary>
		/// Hooks the window proc.
		/// </summary>
		/// <param name="proc">Proc.</param>
		public static  void HookWndProc(WindowProc proc)
		{
			// Only on the Windows player and only once; later calls are ignored until
			// UnHookWndProc runs, and the proc passed by a later call is not stored.
			if (Application.platform == RuntimePlatform.WindowsPlayer && !IsWndHooked)
			{
					// The previous procedure must be saved before it is replaced, because every
					// message not handled here goes on to it.
					oldWndProc = IntPtr.Size == 8 ? GetWindowLongPtr(GetCurrentWindowHandle(), GWL_WNDPROC) : GetWindowLong(GetCurrentWindowHandle(), GWL_WNDPROC);
					g_pHookProc = new WindowProc(WindowProc2);
					if (IntPtr.Size == 8) SetWindowLongPtr(GetCurrentWindowHandle(), GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(g_pHookProc));
					else SetWindowLong(GetCurrentWindowHandle(), GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(g_pHookProc));
					g_pWinProc = proc;
					IsWndHooked = true;
			}

		}

		public static void UnHookWndProc()
		{
			// Puts back the saved procedure; g_pWinProc stays set.
			if (IsWndHooked)
			{
				IsWndHooked = false;
				if (IntPtr.Size == 8) SetWindowLongPtr(GetCurrentWindowHandle(), GWL_WNDPROC, oldWndProc);
				else SetWindowLong(GetCurrentWindowHandle(), GWL_WNDPROC, oldWndProc);
			}
		}

		/// <summary>
		/// 回调函数
		/// </summary>
		/// <returns>The proc2.</returns>
		/// <param name="hWnd">window.</param>
		/// <param name="msg">Message.</param>
		/// <param name="wParam">w param.</param>
		/// <param name="lParam">l param.</param>
		public static IntPtr WindowProc2(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam) 
		{
			// Handles the borderless window's own caption drag and its minimise and close buttons;
			// every message not listed goes to the saved procedure.
			switch(msg)
			{
                // Message 0x500 goes to the registered callback first and then to the original
                // procedure, whose result is dropped.
                case 0x500:
                    {
                        if (g_pWinProc != null)
                        {
                            g_pWinProc.Invoke(hWnd, msg, wParam, lParam);
                        }

                        CallWindowProc(oldWndProc, hWnd, msg, wParam, lParam);
                    }
                    break;
				case WM_NCLBUTTONDOWN:
				{
						// 最小化按钮
						if(wParam == (IntPtr)HTMINBUTTON)
						{
							mouse_down = MOUSE_STATUS.MIN;
						}
						// 关闭按钮
						else if(wParam == (IntPtr)HTCLOSE)
						{
							mouse_down = MOUSE_STATUS.CLOSE;
						}
						// 标题栏（caption）
						else if(wParam == (IntPtr)HTCAPTION)
						{
							POINT point;
							// The buffer is sized for RECT because GetWindowRect later writes four
							// ints into it, more than a POINT holds.
							IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(RECT)));
							GetCursorPos(p);
							point = (POINT)Marshal.PtrToStructure(p, typeof(POINT));
							x = point.x;
							y = point.y;
							
							
							GetWindowRect(hWnd, p);
							RECT rect = (RECT)Marshal.PtrToStructure(p, typeof(RECT));

							
							ori_x = rect.left;
							ori_y = rect.top;
							
							mouse_down = MOUSE_STATUS.CAPTION;
							
							// Capturing the mouse makes later moves and the button-up arrive here
							// as client messages, which is why WM_MOUSEMOVE and WM_LBUTTONUP also
							// end the drag.
							SetCapture(hWnd);
							
							Marshal.FreeHGlobal(p);
						}
						// Other frame areas, such as borders and the maximise button, keep their
						// own handling.
						else
						{
							CallWindowProc(oldWndProc, hWnd, msg, wParam, lParam);
						}
				}
					break;
				// 移动窗体
				case WM_NCMOUSEMOVE:
				if(mouse_down == MOUSE_STATUS.CAPTION)
				{
						POINT point;
						
						IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POINT)));
						GetCursorPos(p);
						point = (POINT)Marshal.PtrToStructure(p, typeof(POINT));
						int new_x = point.x;
						int new_y = point.y;
						// Moves the window by the cursor's offset from the drag start, e.g. start
						// (100,100), window at (50,40), cursor now (130,90) gives (80,30). The
						// 10x10 size is ignored because of SWP_NOSIZE.
						SetWindowPos(hWnd, HWND_TOP, new_x - x + ori_x, new_y - y + ori_y, 10, 10, SWP_NOSIZE | SWP_NOZORDER);
						
						Marshal.FreeHGlobal(p);
				}
				else
				{
						CallWindowProc(oldWndProc, hWnd, msg, wParam, lParam);
				}
					break;
		

				// 右键按下
				case WM_NCRBUTTONDOWN:
					// Right-button presses on the frame are swallowed, so the original procedure
					// never sees them.
					break;
				case WM_LBUTTONUP:		// 左键抬起（移动窗口松开）
				if(mouse_down != MOUSE_STATUS.NULL)
				{
						// 释放拦截.
						ReleaseCapture();
						mouse_down = MOUSE_STATUS.NULL;
				}
				else
				{
						CallWindowProc(oldWndProc, hWnd, msg, wParam, lParam);						
				}
					
					break;
				case WM_MOUSEMOVE:
				if(mouse_down == MOUSE_STATUS.CAPTION)
				{
						POINT point;
						
						IntPtr p = Marshal.AllocHGlobal(Marshal.SizeOf(typeof(POINT)));
						GetCursorPos(p);
						point = (POINT)Marshal.PtrToStructure(p, typeof(POINT));
						int new_x = point.x;
						int new_y = point.y;
						SetWindowPos(hWnd, HWND_TOP, new_x - x + ori_x, new_y - y + ori_y, 10, 10, SWP_NOSIZE | SWP_NOZORDER);
						
						Marshal.FreeHGlobal(p);
				}
				else
				{
						CallWindowProc(oldWndProc, hWnd, msg, wParam, lParam);
				}
					break;
				case WM_NCLBUTTONUP:	// 按钮抬起（关闭/最小化）
				// Close or minimise is posted only when the release lands on the same button that
				// was pressed; releasing elsewhere just cancels.
				if(mouse_down != MOUSE_STATUS.NULL)
				{
						// 释放拦截
						ReleaseCapture();
						
						// 点击关闭按钮.
						if(mouse_down == MOUSE_STATUS.CLOSE && wParam == (IntPtr)HTCLOSE)
						{
								PostMessage(hWnd, WM_SYSCOMMAND, SC_CLOSE, 0);
						}
						// 点击最小化按钮
						else if(mouse_down == MOUSE_STATUS.MIN && wParam == (IntPtr)HTMINBUTTON)
						{
							PostMessage(hWnd, WM_SYSCOMMAND, SC_MINIMIZE, 0);
						}
						
						mouse_down = MOUSE_STATUS.NULL;
				}
					break;
				// Message 0x313 is swallowed and never reaches the original procedure.
				case 0x313:
				{
					break;
				}
				default:
					{
						return CallWindowProc(oldWndProc, hWnd, msg, wParam, lParam);
					}
			}
			// Handled messages return 0 and discard any result from the original procedure.
			return IntPtr.Zero;
		}

		/// <summary>
		/// Lets the registered callback pass messages to the original procedure; this is only valid
		/// after HookWndProc has stored it.
		/// </summary>
		public static IntPtr CallNextWndProc(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam )
		{
			return CallWindowProc(oldWndProc, hwnd, msg,wParam, lParam);
		}

	}
}

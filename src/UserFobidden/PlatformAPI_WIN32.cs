/*
 * Provides the Windows counterparts of the platform calls. Every method has an empty body except
 * GetCmdline, which returns an empty string.
 */
using UnityEngine;
using System;
using Microsoft.Win32;

namespace UserFobidden
{
	public class PlatformAPI_WIN32
	{
		public static void SendMsg(Int32 hWnd, UInt32 iMsg, UInt32 wParam, UInt32 lParam, bool bSync)
		{     
		}
		
		public static void SetWindowTitle(string title)
		{
            
		}

		public static void _OpenWebView(string strURL)
		{
			
		}
		
		public static string GetCmdline()
        {
            return string.Empty;
        }
		
		public static void _HookWndProc()
		{			
		}
		
		public static void _UnHookWndProc()
		{		
		}	
		
	}
}

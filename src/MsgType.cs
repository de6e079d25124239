/*
 * Integer identifiers for server messages, grouped into general, login service, game service and
 * UDP sets.
 */
using UnityEngine;

public class MsgType {
    public const int VERSION_CHECK                  = 2;
    public const int USER_LOGIN                     = 3;

    public const int GAME_START                     = 5;           //游戏开始
    public const int RECEIVE_VIRTUAL_AWARD          = 16;
    public const int RECEIVE_REAL_AWARD             = 17;
    public const int GET_POPER_POINT                = 18;
    public const int IOS_RECHARGE                   = 23;
    public const int GET_ROOM_LIST_INFO             = 25;
    public const int USER_AUTHEN                    = 27;
    public const int SET_NICKNAME                   = 29;

    //================= LOGIN SERVICE ====================
    public const int AUTHEN_REQ_MSG                 = 225;
    public const int AUTHEN_RES_MSG                 = 232;
    public const int SITDOWN_REQ_MSG                = 226;
    public const int SITDOWN_RES_MSG                = 233;
    public const int SHOUT_INFO_MSG                 = 231;

    //================= GAME SERVICE ====================
    public const int GAME_BULL_NOTICE_MSG           = 238;

    //================= UDP CONNECT ====================
    public const int UDP_LOGIN_REQ_MSG              = 1;
    public const int UDP_LOGIN_RES_MSG              = 2;
    public const int UDP_USE_PROP_REQ               = 24;
}

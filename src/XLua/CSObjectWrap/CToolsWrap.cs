/*
 * Exposes the static side of CTools to Lua through xLua by filling tables in one Lua state. The
 * single method first gets the translator bound to that state. It then runs an empty instance
 * registration, followed by a class registration that binds 317 static functions, one long
 * constant, and six static properties that each have a getter and a setter. The Begin and End
 * calls must stay paired and in this order. Each Begin pushes a set of tables onto the Lua stack,
 * the registration calls between it and its End write into those tables by fixed index, and the
 * End pops them again.
 */
namespace XLua.CSObjectWrap
{
    using System;
    using XLua;

    public partial class CToolsWrap
    {
         
	    /// <summary>
	    /// Works against the raw Lua state pointer L only, so every table written below belongs to
	    /// that one state; another Lua state gets nothing from this call. Nothing is returned: the
	    /// result is the class table and its getter and setter tables, which Lua then reaches as
	    /// CS.CTools.
	    /// </summary>
	    public static void __Register(IntPtr L)
        {
            // The translator is looked up per state from the shared pool. It must be fetched
            // before any Begin, End or RegisterObject call, because each of them takes it as an
            // argument to do its type bookkeeping and to push values into L.
            ObjectTranslator translator = ObjectTranslatorPool.Instance.Find(L);
			// This Type is the key both registrations hang their tables on. Putting a different
			// type here would attach every name below to that other type instead of CTools.
			System.Type type = typeof(CTools);
			// Zero metamethods, methods, getters and setters are given for instances. A CTools
			// object handed to Lua therefore exposes no members of its own, and everything in this
			// file is reached through the class rather than through an object.
			Utils.BeginObjectRegister(type, L, translator, 0, 0, 0, 0, -1);
			
			// Closes the instance registration straight after opening it and passes no extra
			// index, newindex, base or array handlers. This pops the instance tables, so the stack
			// is level again before the class tables are pushed next.
			Utils.EndObjectRegister(type, L, translator, null, null, 
			    null, null, null);

		    // __CreateInstance is bound as the constructor that runs when Lua calls the class
		    // table. The three numbers are size hints for the class table, the static getter table
		    // and the static setter table. The 6 and 6 match the six getter and six setter names
		    // registered below, and 319 is set against the 317 functions plus one constant this
		    // method puts in the class table. Adding or removing a registration below should move
		    // the matching count with it.
		    Utils.BeginClassRegister(type, L, __CreateInstance, 319, 6, 6);
			// Each call from here to the constant binds a Lua-visible string to a static wrapper
			// in the class table at CLS_IDX. Lua therefore calls these with a dot on the class and
			// no instance, e.g. CS.CTools.GetConfigJoint(...). The string is the only name Lua
			// sees: renaming it breaks Lua callers while the C# side still compiles.
			Utils.RegisterFunc(L, Utils.CLS_IDX, "GetConfigJoint", _m_GetConfigJoint_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetZMotion", _m_SetZMotion_xlua_st_);
            // getLength and substring here, and StrLen and StrSubstring further down, are four
            // distinct keys. Each one resolves only to the handler passed in its own call, so
            // changing one leaves the others as they were.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getLength", _m_getLength_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "substring", _m_substring_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "string2bytes", _m_string2bytes_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "bytes2string", _m_bytes2string_xlua_st_);
            // The addTo entries register a base name and, for several element types, names ending
            // in 2 or 3, such as addToByteArr2, addToIntArr2 and addToStrArr3. Each suffix is a
            // separate key bound to its own handler, so Lua chooses among them only by the exact
            // name it calls.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToBooleanArr", _m_addToBooleanArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToByteArr", _m_addToByteArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToByteArr2", _m_addToByteArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToIntArr", _m_addToIntArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToIntArr2", _m_addToIntArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToObjArr", _m_addToObjArr_xlua_st_);
            // addToObjArr, addToObjectArr2 and addToObjectArr differ in spelling as well as in
            // suffix. All three stay as separate keys, so a Lua caller must match the spelling
            // registered here letter for letter.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToObjectArr2", _m_addToObjectArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToObjectArr", _m_addToObjectArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToShortArr", _m_addToShortArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToStrArr", _m_addToStrArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToStrArr2", _m_addToStrArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToStrArr3", _m_addToStrArr3_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToShortArr2", _m_addToShortArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToFloatArr", _m_addToFloatArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToFloatArr2", _m_addToFloatArr2_xlua_st_);
            // The getIntLineArrEx2, getShortLineArrEx2, getStrLineArrEx2 and getStrLineArrEx
            // entries follow the same rule: the Ex and Ex2 endings are part of the key, not
            // options, and each ending is bound to its own handler.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIntLineArrEx2", _m_getIntLineArrEx2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getShortLineArrEx2", _m_getShortLineArrEx2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getStrLineArrEx2", _m_getStrLineArrEx2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getStrLineArrEx", _m_getStrLineArrEx_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getSubString", _m_getSubString_xlua_st_);
            // The get...Property names run in parallel by value type: Str, StrArr, Int, IntArr,
            // Short, ShortArr, Byte, Float and Boolean. Supporting another type means adding its
            // own RegisterFunc line and raising the class count given to BeginClassRegister by
            // one.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getStrProperty", _m_getStrProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getStrArrProperty", _m_getStrArrProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIntProperty", _m_getIntProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIntArrProperty", _m_getIntArrProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getShortProperty", _m_getShortProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getShortArrProperty", _m_getShortArrProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getByteProperty", _m_getByteProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getFloatProperty", _m_getFloatProperty_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getBooleanProperty", _m_getBooleanProperty_xlua_st_);
            // intArr2Str and intArr2Str2 are separate keys, as are byteArr2Str, intArrContain and
            // intArrInter. The digit 2 inside a name and a trailing 2 both belong to the string
            // Lua must use.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "intArr2Str", _m_intArr2Str_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "intArr2Str2", _m_intArr2Str2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "byteArr2Str", _m_byteArr2Str_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "intArrContain", _m_intArrContain_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "intArrInter", _m_intArrInter_xlua_st_);
            // getSDRootPath starts lowercase while GetInnerPath and GetParentPath start uppercase.
            // Lua keys are case sensitive, so getInnerPath or getParentPath would not find these
            // entries.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getSDRootPath", _m_getSDRootPath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetInnerPath", _m_GetInnerPath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetParentPath", _m_GetParentPath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "sort", _m_sort_xlua_st_);
            // The twelve split entries from splitStr to splitStrToFloatArr2 include SplitToStrArr,
            // which starts with a capital letter. split_string and splitString, registered
            // elsewhere in this list, are further independent keys. Position in the list does not
            // matter, because lookups in the class table go by key only.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStr", _m_splitStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToStrArr2", _m_splitStrToStrArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SplitToStrArr", _m_SplitToStrArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToByteArr", _m_splitStrToByteArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToLongArr", _m_splitStrToLongArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToIntArr", _m_splitStrToIntArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToIntArr2", _m_splitStrToIntArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToByteArr2", _m_splitStrToByteArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToShortArr", _m_splitStrToShortArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToShortArr2", _m_splitStrToShortArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToFloatArr", _m_splitStrToFloatArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitStrToFloatArr2", _m_splitStrToFloatArr2_xlua_st_);
            // str2int and str2intWithException are two keys with two handlers. The str2 block then
            // continues through str2Long with both lowercase and capitalised type words, such as
            // str2IntArr next to str2floatArr, and those spellings have to be copied exactly from
            // Lua.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2int", _m_str2int_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2intWithException", _m_str2intWithException_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2IntArr", _m_str2IntArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2ShortArr", _m_str2ShortArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2ByteArr", _m_str2ByteArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2StrArr", _m_str2StrArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2short", _m_str2short_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2boolean", _m_str2boolean_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2byte", _m_str2byte_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2float", _m_str2float_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2floatArr", _m_str2floatArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2Long", _m_str2Long_xlua_st_);
            // The strArr2 entries mirror the str2 ones for array input, again as base and 2
            // variants. strArr2Str and strArr2Str2 sit next to each other but do not share a
            // handler.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArr2IntArr", _m_strArr2IntArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArr2ShortArr", _m_strArr2ShortArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArr2IntArr2", _m_strArr2IntArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArr2ShortArr2", _m_strArr2ShortArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArr2Str", _m_strArr2Str_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArr2Str2", _m_strArr2Str2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IntTo0xStr", _m_IntTo0xStr_xlua_st_);
            // The remove entries from here to removeOneFromObjectArr2 form one block, while
            // removeStringFromStringArr is registered much later. That spacing has no effect on
            // Lua, because every key is stored in the same class table.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromIntArr", _m_removeOneFromIntArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromFloatArr", _m_removeOneFromFloatArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromObjArr", _m_removeOneFromObjArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeNumberFromIntArr", _m_removeNumberFromIntArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromStrArr", _m_removeOneFromStrArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromStrArr2", _m_removeOneFromStrArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromStrArr3", _m_removeOneFromStrArr3_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeOneFromObjectArr2", _m_removeOneFromObjectArr2_xlua_st_);
            // getBytesFromFile, writeBytesToFile and readUTFFile are separate from the later
            // readFileToBytes and writeFileFromBytes keys. Each spelling goes to its own handler
            // even where the words overlap.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getBytesFromFile", _m_getBytesFromFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "writeBytesToFile", _m_writeBytesToFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "readUTFFile", _m_readUTFFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ByteArrToStr", _m_ByteArrToStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ByteArrToSByteArr", _m_ByteArrToSByteArr_xlua_st_);
            // clamp, xz, lerp and getPerpendicular are all lowercase keys. A capitalised call such
            // as Lerp from Lua would not match any of them.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "clamp", _m_clamp_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "xz", _m_xz_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "lerp", _m_lerp_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getPerpendicular", _m_getPerpendicular_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "split_string", _m_split_string_xlua_st_);
            // The hierarchy-related names run from getGameObjectPath to clearChildList here. Their
            // casing differs from the later ClearChildList, DestroyChild and getAllChildrens
            // entries, so each block keeps its own keys.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getGameObjectPath", _m_getGameObjectPath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTotalScale", _m_getTotalScale_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "setLayerRecursively", _m_setLayerRecursively_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "findObjInChildAll", _m_findObjInChildAll_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "findObjInChildrenNameContains", _m_findObjInChildrenNameContains_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "findObjInChild", _m_findObjInChild_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getChildList", _m_getChildList_xlua_st_);
            // clearChildList here and ClearChildList further down are two different keys, because
            // Lua compares keys case-sensitively. Each is bound to its own handler, and removing
            // either one breaks Lua callers that use that exact spelling.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "clearChildList", _m_clearChildList_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "hasParent", _m_hasParent_xlua_st_);
            // ObjIsNull here and isNull a few entries later are independent keys with their own
            // handlers. One is not an alias for the other in this table.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ObjIsNull", _m_ObjIsNull_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "makeInstance", _m_makeInstance_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Instantiate", _m_Instantiate_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Attach", _m_Attach_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getMaxId", _m_getMaxId_xlua_st_);
            // addToLongArr, addToLongArr2 and addToStrFrontArr sit apart from the other addTo
            // entries. They are still ordinary class-table keys, so their place in the list
            // changes nothing for lookup.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToLongArr", _m_addToLongArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToLongArr2", _m_addToLongArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addToStrFrontArr", _m_addToStrFrontArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "removeStringFromStringArr", _m_removeStringFromStringArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "isNull", _m_isNull_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "checkAllNumber", _m_checkAllNumber_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "checkIsHaveChinese", _m_checkIsHaveChinese_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "isRightPhoneNumber", _m_isRightPhoneNumber_xlua_st_);
            // StreamToBytes and BytesToStream are registered side by side as two separate keys.
            // Lua code that uses both depends on both lines staying in place.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StreamToBytes", _m_StreamToBytes_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "BytesToStream", _m_BytesToStream_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "EnsureFolders", _m_EnsureFolders_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "writeFileFromBytes", _m_writeFileFromBytes_xlua_st_);
            // writeFileFromString here and WriteFileFromString further down differ only in the
            // case of the first letter. Lua treats them as two entries bound to two handlers.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "writeFileFromString", _m_writeFileFromString_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "writeFileFromOtherFile", _m_writeFileFromOtherFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "readFileToBytes", _m_readFileToBytes_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "deleteFile", _m_deleteFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DeleteDirectory", _m_DeleteDirectory_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "findFile", _m_findFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "replaceFileNameSuffix", _m_replaceFileNameSuffix_xlua_st_);
            // The time block runs from GetTime_Local to GetTime_DayOfNextWeekZeroPoint.
            // Underscores, as in GetTime_Local and UnityTimeToJavaTime_DT, are part of the key, so
            // Lua must include them.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTime_Local", _m_GetTime_Local_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "NowFormatStr", _m_NowFormatStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getUTCTime", _m_getUTCTime_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTimeSpan", _m_GetTimeSpan_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTimeSpanStr", _m_GetTimeSpanStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeFromString", _m_getTimeFromString_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTimeStrFormat", _m_GetTimeStrFormat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeStr2", _m_getTimeStr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeStr9", _m_getTimeStr9_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeStr3", _m_getTimeStr3_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeStr4", _m_getTimeStr4_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeStr7", _m_getTimeStr7_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getTimeStr6", _m_getTimeStr6_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "formatTime", _m_formatTime_xlua_st_);
            // The key is spelled JaveTimeToFormat, and Lua must call it with that exact spelling.
            // JavaTimeToUnityTime further down uses a different spelling, so the two cannot be
            // told apart by pattern.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "JaveTimeToFormat", _m_JaveTimeToFormat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnityTimeToFormat", _m_UnityTimeToFormat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getCurrentDateTimeStr", _m_getCurrentDateTimeStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getDateTimeByLongTime", _m_getDateTimeByLongTime_xlua_st_);
            // GetNoralTime is registered under that exact string. A Lua call with any other
            // spelling finds no entry.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetNoralTime", _m_GetNoralTime_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "JavaTimeToUnityTime", _m_JavaTimeToUnityTime_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnityTimeToJavaTime", _m_UnityTimeToJavaTime_xlua_st_);
            // Each _DT name is its own key next to the name without the suffix.
            // UnityTimeToJavaTime, UnityTimeToJavaTime_DT, UnityUTCTimeToJavaTime and
            // UnityUTCTimeToJavaTime_DT make four entries with four handlers.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnityTimeToJavaTime_DT", _m_UnityTimeToJavaTime_DT_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnityUTCTimeToJavaTime", _m_UnityUTCTimeToJavaTime_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnityUTCTimeToJavaTime_DT", _m_UnityUTCTimeToJavaTime_DT_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getDateTimeByStr", _m_getDateTimeByStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertDateTime2Long", _m_ConvertDateTime2Long_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ConvertIntDateTime", _m_ConvertIntDateTime_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTime_TodaySomeTime", _m_GetTime_TodaySomeTime_xlua_st_);
            // GetDayOfWeek sits between GetTime_DayOfNextWeek24Point and
            // GetTime_DayOfNextWeekZeroPoint. That order is of no consequence, since the class
            // table is keyed by name.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTime_DayOfNextWeek24Point", _m_GetTime_DayOfNextWeek24Point_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDayOfWeek", _m_GetDayOfWeek_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetTime_DayOfNextWeekZeroPoint", _m_GetTime_DayOfNextWeekZeroPoint_xlua_st_);
            // The eight getIndexBy entries pair a base name with a 2 variant for the byte, int,
            // short and string types. Each of the eight has its own handler.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByByte", _m_getIndexByByte_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByByte2", _m_getIndexByByte2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByInt", _m_getIndexByInt_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByInt2", _m_getIndexByInt2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByShort", _m_getIndexByShort_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByShort2", _m_getIndexByShort2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByString", _m_getIndexByString_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getIndexByString2", _m_getIndexByString2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getSizeStr", _m_getSizeStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "sortInt", _m_sortInt_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "str2ToNum2", _m_str2ToNum2_xlua_st_);
            // TranslateValueToStr uses zero-padded suffixes from 02 to 06, while most other
            // families here use a bare 2 or 3. A Lua caller must therefore write
            // TranslateValueToStr02, not TranslateValueToStr2.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToStr", _m_TranslateValueToStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToStr02", _m_TranslateValueToStr02_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToStr03", _m_TranslateValueToStr03_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToStr04", _m_TranslateValueToStr04_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToStr05", _m_TranslateValueToStr05_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToStr06", _m_TranslateValueToStr06_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "TranslateValueToCoinStr", _m_TranslateValueToCoinStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetNumberLength", _m_GetNumberLength_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "addPrefix", _m_addPrefix_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetWeekCountByDays", _m_GetWeekCountByDays_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsNum", _m_IsNum_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getFullpathScene", _m_getFullpathScene_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ExtractResourcePath", _m_ExtractResourcePath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Load", _m_Load_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyChild", _m_DestroyChild_xlua_st_);
            // GetRandomValue here is separate from the later GetMyRandom, GetFloatRandomValue,
            // GetMyFloatRandomValue and GetMyRandomValue keys. Each one binds its own handler.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetRandomValue", _m_GetRandomValue_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetColor", _m_GetColor_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetVector3", _m_GetVector3_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetQuaternion", _m_GetQuaternion_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDecimal", _m_GetDecimal_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "writeLog", _m_writeLog_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "strArrContain", _m_strArrContain_xlua_st_);
            // StrToMD5 and GetMD5FromFilePath, and Base64ToStr and StrToBase64, are registered as
            // four independent keys, each bound to its own handler.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrToMD5", _m_StrToMD5_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMD5FromFilePath", _m_GetMD5FromFilePath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Base64ToStr", _m_Base64ToStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrToBase64", _m_StrToBase64_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UrlEncode", _m_UrlEncode_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetColorValue", _m_GetColorValue_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetColorStr", _m_GetColorStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "clearBBCode", _m_clearBBCode_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetUIFieldValue", _m_SetUIFieldValue_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getStringWithoutZero", _m_getStringWithoutZero_xlua_st_);
            // Exit is an ordinary entry in the class table like the rest. Lua reaches it with the
            // same dot call as any other function.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Exit", _m_Exit_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckFileExtension", _m_CheckFileExtension_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckIsTextFile", _m_CheckIsTextFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FormatStr", _m_FormatStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReplaceStr", _m_ReplaceStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FormatStrArr", _m_FormatStrArr_xlua_st_);
            // ResUnload and SystemGC are registered back to back. Lua reaches each one only by its
            // own key.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ResUnload", _m_ResUnload_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SystemGC", _m_SystemGC_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DateTimeToFormat", _m_DateTimeToFormat_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnityTimeToDateTime", _m_UnityTimeToDateTime_xlua_st_);
            // getAllChildrens, getAllNode and getChildrens keep the spellings given here. Lua
            // lookups must match them exactly.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getAllChildrens", _m_getAllChildrens_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getAllNode", _m_getAllNode_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getChildrens", _m_getChildrens_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "splitString", _m_splitString_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ParseColor", _m_ParseColor_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetColorByInt", _m_GetColorByInt_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ColorToStr", _m_ColorToStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "HexToDecimal", _m_HexToDecimal_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DrawHeader", _m_DrawHeader_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "BeginContents", _m_BeginContents_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "EndContents", _m_EndContents_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadTxtFileFromBundle", _m_ReadTxtFileFromBundle_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsHaveChinese", _m_IsHaveChinese_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsHaveSpecial", _m_IsHaveSpecial_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsChinese_Front2", _m_IsChinese_Front2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsLettersAndNumbers", _m_IsLettersAndNumbers_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "dos2array", _m_dos2array_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "printBytes", _m_printBytes_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateFile", _m_CreateFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FileIsExists", _m_FileIsExists_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFileInfo", _m_GetFileInfo_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReadTxtFile", _m_ReadTxtFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "WriteFileFromString", _m_WriteFileFromString_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddTextToTxt", _m_AddTextToTxt_xlua_st_);
            // GetFileCRC and GetFileCrcString differ in the case of CRC as well as in suffix. Both
            // are case-sensitive keys.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnzipFile", _m_UnzipFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckZipFile", _m_CheckZipFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFileCRC", _m_GetFileCRC_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Str16ToInt", _m_Str16ToInt_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFileCrcString", _m_GetFileCrcString_xlua_st_);
            // DestroyImmediateChild, DestroyChildExName and DestroyChildByName are three further
            // keys besides DestroyChild registered earlier. None of them is reached through
            // another's name.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyImmediateChild", _m_DestroyImmediateChild_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyChildExName", _m_DestroyChildExName_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DestroyChildByName", _m_DestroyChildByName_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearChildList", _m_ClearChildList_xlua_st_);
            // The bundle block runs from InitManifest to UnLoadBundleByGroup. manifest,
            // assetbundle, isAllowUnLoadBundle and GROUP_FOREVER, registered below as properties,
            // go into the getter and setter tables rather than this function table.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "InitManifest", _m_InitManifest_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadDependencies", _m_LoadDependencies_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "PrintBundleListInMemory", _m_PrintBundleListInMemory_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetStringSize", _m_GetStringSize_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadBundleSync", _m_LoadBundleSync_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnLoadBundleByName", _m_UnLoadBundleByName_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnLoadBundleByFile", _m_UnLoadBundleByFile_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnLoadAllBundle", _m_UnLoadAllBundle_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "UnLoadBundleByGroup", _m_UnLoadBundleByGroup_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getUIPosByWorldPos", _m_getUIPosByWorldPos_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getUIPosByWorldPos2", _m_getUIPosByWorldPos2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "isInCameraView", _m_isInCameraView_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getNodePath", _m_getNodePath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDayCountOfCurMonth", _m_GetDayCountOfCurMonth_xlua_st_);
            // CreateRegex, RegexIsMatch, RegexIsMatch2, RegexReplace and RegexReplaceMult each get
            // their own entry. The 2 and Mult suffixes are part of the key.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CreateRegex", _m_CreateRegex_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RegexIsMatch", _m_RegexIsMatch_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RegexIsMatch2", _m_RegexIsMatch2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RegexReplace", _m_RegexReplace_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RegexReplaceMult", _m_RegexReplaceMult_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckIDCard", _m_CheckIDCard_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsIDCard15", _m_IsIDCard15_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckIDCard18", _m_CheckIDCard18_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ReplaceWord", _m_ReplaceWord_xlua_st_);
            // The key is spelled StrLenChiniese, and Lua must call it that way. The Str entries
            // that follow, from StrLen to StrEquals, make eleven keys in total together with this
            // one.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrLenChiniese", _m_StrLenChiniese_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrLen", _m_StrLen_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrSubstring", _m_StrSubstring_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrSubstring2", _m_StrSubstring2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrIndexOf", _m_StrIndexOf_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrLastIndexOf", _m_StrLastIndexOf_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrContains", _m_StrContains_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrStartsWith", _m_StrStartsWith_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrEndsWith", _m_StrEndsWith_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrReplace", _m_StrReplace_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StrEquals", _m_StrEquals_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DivideStrToArr", _m_DivideStrToArr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "isChinese", _m_isChinese_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetDStr", _m_GetDStr_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddStrToArr2", _m_AddStrToArr2_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSpritesByBd", _m_GetSpritesByBd_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetSpriteFromSubAssets", _m_GetSpriteFromSubAssets_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMyRandom", _m_GetMyRandom_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetFloatRandomValue", _m_GetFloatRandomValue_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMyFloatRandomValue", _m_GetMyFloatRandomValue_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetMyRandomValue", _m_GetMyRandomValue_xlua_st_);
            // StructToBytes and ByteToStruct are registered as a pair of independent keys. Note
            // the singular Byte in the second name.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "StructToBytes", _m_StructToBytes_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ByteToStruct", _m_ByteToStruct_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getSubSpriteByPath", _m_getSubSpriteByPath_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getSubSpriteBySprites", _m_getSubSpriteBySprites_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "getSingleSpriteByPath", _m_getSingleSpriteByPath_xlua_st_);
            // GetUri, GetHost and HttpToHttps are function keys. isUseHttps, although related by
            // name, is a property registered in the getter and setter tables below, not a
            // function.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetUri", _m_GetUri_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetHost", _m_GetHost_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "HttpToHttps", _m_HttpToHttps_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "HostToNetworkOrder", _m_HostToNetworkOrder_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "FindShader", _m_FindShader_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetRigidbodyCons", _m_SetRigidbodyCons_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetCollisionDetectionMode", _m_SetCollisionDetectionMode_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckCollisionDetectionModeIsAtDiscrete", _m_CheckCollisionDetectionModeIsAtDiscrete_xlua_st_);
            // Raycast, AddForce and AddForceAtPosition keep the C#-style capitalised spelling, so
            // Lua must call them with the capitals.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Raycast", _m_Raycast_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddForce", _m_AddForce_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddForceAtPosition", _m_AddForceAtPosition_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddUIInputOnSubmit", _m_AddUIInputOnSubmit_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "AddUIInputOnChange", _m_AddUIInputOnChange_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetUIWidgetPivot", _m_SetUIWidgetPivot_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "Round", _m_Round_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadGameObject", _m_LoadGameObject_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "LoadObject", _m_LoadObject_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "IsInEditorMode", _m_IsInEditorMode_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetWidgetScreenPos", _m_GetWidgetScreenPos_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "RotateTexture", _m_RotateTexture_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "DeleteDirectoryByDir", _m_DeleteDirectoryByDir_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "ClearCache", _m_ClearCache_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "GetUILabelWH", _m_GetUILabelWH_xlua_st_);
            Utils.RegisterFunc(L, Utils.CLS_IDX, "SetLabText_LimitW", _m_SetLabText_LimitW_xlua_st_);
            // CheckIsEditorIos is the last function key. After it the class table holds 317
            // function entries, and the constant registered next is its only non-function entry.
            Utils.RegisterFunc(L, Utils.CLS_IDX, "CheckIsEditorIos", _m_CheckIsEditorIos_xlua_st_);
			// Stores MillionSecondsOneDay in the class table as a plain value pushed once through
			// the translator: 24 × 60 × 60 × 1000 = 86,400,000. It has no getter or setter entry,
			// so Lua reads the value stored here and it is not tied to any C# field. Changing the
			// literal changes only what Lua sees.
			Utils.RegisterObject(L, translator, Utils.CLS_IDX, "MillionSecondsOneDay", 86400000L);
			
            // Static getters live in the table at CLS_GETTER_IDX. A Lua read such as CS.CTools.ran
            // runs the matching _g_get_ handler on each access, so Lua sees the current C# value
            // rather than a copy taken at registration.
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "ran", _g_get_ran);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "GROUP_FOREVER", _g_get_GROUP_FOREVER);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "isAllowUnLoadBundle", _g_get_isAllowUnLoadBundle);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "manifest", _g_get_manifest);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "assetbundle", _g_get_assetbundle);
            Utils.RegisterFunc(L, Utils.CLS_GETTER_IDX, "isUseHttps", _g_get_isUseHttps);
            
			// Each of the six getter names also has a setter under the same key. A Lua assignment
			// such as CS.CTools.isUseHttps = true therefore goes through the _s_set_ handler and
			// changes static state that C# code reads too. Dropping a setter while keeping its
			// getter would leave Lua assignments to that name without a handler, and the setter
			// count given to BeginClassRegister would then need to fall to 5.
			Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "ran", _s_set_ran);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "GROUP_FOREVER", _s_set_GROUP_FOREVER);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "isAllowUnLoadBundle", _s_set_isAllowUnLoadBundle);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "manifest", _s_set_manifest);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "assetbundle", _s_set_assetbundle);
            Utils.RegisterFunc(L, Utils.CLS_SETTER_IDX, "isUseHttps", _s_set_isUseHttps);
            
			// Closes the class registration and pops the class, metatable, getter and setter
			// tables that BeginClassRegister pushed. It must come after every RegisterFunc and
			// RegisterObject call, because anything registered later would write into whatever
			// then sits at those stack slots.
			Utils.EndClassRegister(type, L, translator);
        }
	}
}

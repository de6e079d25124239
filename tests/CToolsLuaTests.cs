/*
 * Calls CTools, and GameTools by reflection, from Lua and compares the results. It covers string
 * and array helpers, key=value property text, time and number formatting, colour parsing, a
 * circle-rectangle check and sorting. Numbers from Lua arrive as long or double, so expectations
 * use those types. The Lua helper prefixes every chunk with C as an alias for CS.CTools.
 */
using System.Globalization;
using UnityEngine;
using Xunit;

// The CTools library as Lua reaches it through CToolsWrap, one test per family.
public class CToolsLuaTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so every test starts from a reset host.
	/// </summary>
	public CToolsLuaTests() { TestHost.Reset(); }

	static object[] Lua(string chunk) { return TestHost.Lua("local C = CS.CTools " + chunk); }

	[Fact]
	public void StringsAndArrays()
	{
		// a is 5,7,9. The tagged text keeps only lines between [t] and [/t], skips the blank line
		// and reads 0x1F as 31. Removing index 1 yields 5,9 while a still contains 7, so a new
		// array is returned. Removing the only element gives nil, and splitStr drops empty pieces.
		object[] r = Lua("local a = C.addToIntArr(C.addToIntArr(C.addToIntArr(nil, 5), 7), 9) " +
			"return C.getIntLineArrEx2('head[t]\\r\\n1\\t2\\r\\n\\r\\n3\\t0x1F\\r\\n[/t]', '[t]', '[/t]'), C.intArr2Str(C.removeOneFromIntArr(a, 1)), " +
			"C.intArrContain(a, 7), C.splitStr('a||b|', '|'), C.removeOneFromIntArr(C.addToIntArr(nil, 1), 0)");
		Assert.Equal(new[] { new[] { 1, 2 }, new[] { 3, 31 } }, r[0]);
		Assert.Equal(new object[] { "5,9", true, new[] { "a", "b" }, null }, r[1..]);
		// The doubled escapes leave Lua with the pattern ^\d+$.
		Assert.Equal(new object[] { true, false, "中文ok" }, Lua("return C.RegexIsMatch2('^\\\\d+$', '123'), C.RegexIsMatch2('^\\\\d+$', '12a'), C.Base64ToStr(C.StrToBase64('中文ok'))"));
	}

	[Fact]
	public void PropertyText()
	{
		// Only the first = splits a line, so name yields a=b. A missing boolean takes the given
		// default, and a missing short is 0.
		object[] r = Lua("local t = 'ids=3,4,5\\r\\nrate=0.25\\r\\nmask=0x1F\\r\\nisOn=1\\r\\nname=a=b' " +
			"return C.getIntArrProperty(t, 'ids'), C.getFloatProperty(t, 'rate'), C.getIntProperty(t, 'mask'), C.getBooleanProperty(t, 'isOn'), " +
			"C.getBooleanProperty(t, 'isOff', true), C.getStrArrProperty(t, 'name'), C.getShortProperty(t, 'missing')");
		Assert.Equal(new object[] { new[] { 3, 4, 5 }, 0.25, 31L, true, true, new[] { "a=b" }, 0L }, r);

		// Settings keep their '.' decimals on a device whose culture writes ',' (ConfFileReader too).
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture writes decimals with a comma, which the property and conf readers must
		// not use.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try
		{
			Assert.Equal(new object[] { 0.25, 2.5, "1.250" }, Lua("local conf = CS.Utilities.ConfFileReader() conf:LoadStr('[s]\\nrate=2.5') conf:SetInt('s', 'w', 1.25) " +
				"return C.getFloatProperty('rate=0.25', 'rate'), conf:GetFloat('s', 'rate', -1), conf:GetString('s', 'w', '')"));
		}
		finally { CultureInfo.CurrentCulture = culture; }
	}

	[Fact]
	public void TimeFormatting()
	{
		// 90061000 ms is 1 day, 1 h, 1 min and 1 s. A second argument of 1 cuts getTimeStr3 to its
		// first two units, and getTimeStr4 counts 25 hours without days. formatTime takes seconds,
		// so 3725 is 01:02:05.
		object[] r = Lua("return C.JaveTimeToFormat(0, 'yyyy-MM-dd HH:mm'), C.UnityTimeToJavaTime(C.JavaTimeToUnityTime(1500000000000)), " +
			"C.getTimeStr3(90061000), C.getTimeStr3(90061000, 1), C.formatTime(3725), C.formatTime(90000), C.getTimeStr4(90061000), " +
			"C.GetTimeSpanStr(CS.System.TimeSpan(0, 1, 2, 3), 1)");
		Assert.Equal(new object[] { "1970-01-01 08:00", 1500000000000L, "1天1时1分1秒", "1天1时", "01:02:05", "2天", "25:01:01", "01时02分03秒" }, r);
	}

	[Fact]
	public void NumberFormatting()
	{
		object[] r = Lua("return C.TranslateValueToStr(99999), C.TranslateValueToStr(123456), C.TranslateValueToStr(2500000000), " +
			"C.TranslateValueToStr04(9999), C.getSizeStr(1536), C.getSizeStr(512), C.addPrefix(7, '0', 3)");
		// 123456 is cut, not rounded, to 12万. 512 is below 1024 and is shown in bytes, and
		// addPrefix pads 7 to three places.
		Assert.Equal(new object[] { "99999", "12万", "25亿", "0w", "1.5K", "512字节", "007" }, r);
	}

	[Fact]
	public void Colours()
	{
		// GetColorValue reads the hex inside the bracketed tag. ColorToStr with 2 gives six hex
		// digits, and an empty string falls back to white.
		object[] r = Lua("return C.GetColor('0xff8000'), C.GetColorValue('[336699]hi[-]'), C.ColorToStr(C.GetColorByInt(0x336699), 2), C.GetColor('')");
		Color a = (Color)r[0], b = (Color)r[1];
		Assert.Equal(new[] { 1f, 128 / 255f, 0f, 1f }, new[] { a.r, a.g, a.b, a.a });
		Assert.Equal(new[] { 0x33 / 255f, 0x66 / 255f, 0x99 / 255f, 1f }, new[] { b.r, b.g, b.b, b.a });
		Assert.Equal(new object[] { "336699", Color.white }, r[2..]);
	}

	// GameTools (by reflection): a circle against a rectangle given by its centre, upper-right and lower-left corners.
	[Fact]
	public void CircleAgainstRectangle()
	{
		// The circle's x, y and r come first. At (1.2, 0) the gap to the edge is 0.2 > 0.1, and at
		// (1.05, 0.5) it is 0.05. At (1.1, 1.1) each axis gap is 0.1, but the corner is about
		// 0.141 away, so there is no hit.
		Assert.Equal(new object[] { false, true, false }, TestHost.Lua("local G = CS.GameTools " +
			"return G.IsCircleIntersectRectangle(1.2, 0, 0.1, 0, 0, 1, 1, -1, -1), G.IsCircleIntersectRectangle(1.05, 0.5, 0.1, 0, 0, 1, 1, -1, -1), " +
			"G.IsCircleIntersectRectangle(1.1, 1.1, 0.1, 0, 0, 1, 1, -1, -1)"));
	}

	// A Sortable made from Lua by reflection, sorted by int, string and float value.
	public class SortItem : Sdk.Sortable
	{
		public int v; public string s; public float f;
		public SortItem(int v, string s, float f) { this.v = v; this.s = s; this.f = f; }
		public int getSortValue() { return v; }
		public string getSortStrValue() { return s; }
		public float getSortFloatValue() { return f; }
	}

	[Fact]
	public void SortingSortables()
	{
		// Items have v 2,3,1 and s b,a,c. The plain int sort gives 123 and the (0, 2) call
		// reverses it. The (1, 3) call orders by s from c down to a, which is v 1,2,3 again.
		object[] r = Lua("local items = CS.System.Array.CreateInstance(typeof(CS.Sdk.Sortable), 3) " +
			"items[0] = CS.CToolsLuaTests.SortItem(2, 'b', 0.5) items[1] = CS.CToolsLuaTests.SortItem(3, 'a', 0.1) items[2] = CS.CToolsLuaTests.SortItem(1, 'c', 0.9) " +
			"local function order() return items[0].v .. items[1].v .. items[2].v end " +
			"C.sort(items, 0) local up = order() C.sort(items, 0, 2) local strUp = order() C.sort(items, 1, 3) return up, strUp, order()");
		Assert.Equal(new object[] { "123", "321", "123" }, r);
		// Plain Lua tables with the three methods are stored in the Sortable array and sort the
		// same way. The (1, 2) call orders them k3, k2, k1.
		r = Lua("local function S(v, s) return {v = v, s = s, getSortValue = function(t) return t.v end, getSortStrValue = function(t) return t.s end, " +
			"getSortFloatValue = function(t) return t.v end} end local a = CS.System.Array.CreateInstance(typeof(CS.Sdk.Sortable), 3) " +
			"a[0] = S(2, 'k2') a[1] = S(3, 'k1') a[2] = S(1, 'k3') C.sort(a, 0) local up = a[0].v .. a[1].v .. a[2].v C.sort(a, 1, 2) return up, a[0].s .. a[1].s .. a[2].s");
		Assert.Equal(new object[] { "123", "k3k2k1" }, r);
	}
}

// Stand-in for the effect kit's NcCurveAnimation: curves (NcInfoCurve) that animate position, rotation, scale or material colour over time.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Animates the transform and material colour from curves. Start records the local position,
/// rotation, scale and colour once. Each Update then advances the clock, waits out the delay, and
/// evaluates every enabled curve at the progress within the current play. Position, rotation and
/// scale curves add their scaled value along their axis to the recorded values, and colour curves
/// blend toward their colour; only kinds some curve uses are written back. After the last loop, or
/// when the duration is not positive, curves apply at 1 and m_bAutoDestruct destroys the object.
/// ResetAnimation restarts the clock and ResetPosition restores the recorded transform.
/// </summary>
public class NcCurveAnimation : MonoBehaviour
{
	public class NcInfoCurve
	{
		public enum APPLY_TYPE { NONE, POSITION, ROTATION, SCALE, COLOR }

		public bool m_bEnabled = true;
		public string m_CurveName = "";
		public APPLY_TYPE m_ApplyType = APPLY_TYPE.POSITION;
		// Which axes the value moves (position, scale) or turns in degrees (rotation).
		public Vector3 m_ApplyAxis = new Vector3(0, 1, 0);
		public float m_fValueScale = 1f;
		// Colour curves blend from the material's colour to this one by the curve value.
		public Color m_ToColor = Color.white;
		// (time 0..1, value) keys, linearly interpolated.
		public List<Vector2> m_Keys = new List<Vector2> { new Vector2(0, 0), new Vector2(1, 1) };

		public float Evaluate(float t)
		{
			if (m_Keys.Count == 0)
				return 0;
			if (t <= m_Keys[0].x)
				return m_Keys[0].y;
			for (int i = 1; i < m_Keys.Count; i++)
				if (t <= m_Keys[i].x)
				{
					Vector2 a = m_Keys[i - 1], b = m_Keys[i];
					return a.y + (b.y - a.y) * (t - a.x) / (b.x - a.x);
				}
			return m_Keys[m_Keys.Count - 1].y;
		}

		public NcInfoCurve Clone()
		{
			NcInfoCurve c = (NcInfoCurve)MemberwiseClone();
			c.m_Keys = new List<Vector2>(m_Keys);
			return c;
		}
	}

	public List<NcInfoCurve> m_CurveInfoList = new List<NcInfoCurve>();
	public float m_fDelayTime;
	public float m_fDurationTime = 0.6f;
	public bool m_bAutoDestruct = true;
	// Plays this many times; 0 plays once, a negative count repeats forever.
	public int m_iLoopCount;
	// Time added to the clock, e.g. to start part-way.
	public float m_fAddElapsedTime;

	float m_fTime;
	bool m_bEnded, m_bSaved;
	Vector3 m_OriginalPos, m_OriginalEuler, m_OriginalScale;
	Color m_OriginalColor;

	void Start()
	{
		if (!m_bSaved)
			OnSetReplayState();
	}

	void Update()
	{
		if (m_bEnded)
			return;
		m_fTime += Time.deltaTime;
		float t = m_fTime - m_fDelayTime + m_fAddElapsedTime;
		if (t < 0)
			return;
		int loops = m_iLoopCount < 0 ? int.MaxValue : Math.Max(1, m_iLoopCount);
		m_bEnded = m_fDurationTime <= 0 || t >= m_fDurationTime * loops;
		Apply(m_bEnded ? 1 : GetRepeatedRate());
		if (m_bEnded && m_bAutoDestruct)
			Destroy(gameObject);
	}

	// -1 while disabled, 1 while playing (delay included), 0 once over.
	public int GetAnimationState()
	{
		if (!enabled || !gameObject.activeInHierarchy)
			return -1;
		return m_bEnded ? 0 : 1;
	}

	public void ResetPosition()
	{
		transform.localPosition = m_OriginalPos;
		transform.localEulerAngles = m_OriginalEuler;
		transform.localScale = m_OriginalScale;
	}

	public void ResetAnimation()
	{
		m_fTime = 0;
		m_bEnded = false;
		enabled = true;
	}

	public void AdjustfElapsedTime(float fElapsedTime) { m_fAddElapsedTime = fElapsedTime; }

	// Progress within the current play, 0..1.
	public float GetRepeatedRate()
	{
		if (m_bEnded || m_fDurationTime <= 0)
			return 1;
		float rate = GetElapsedTime() / m_fDurationTime;
		return rate - (float)Math.Floor(rate);
	}

	public float GetElapsedRate() { return m_fDurationTime <= 0 ? 1 : Mathf.Clamp01(GetElapsedTime() / m_fDurationTime); }

	float GetElapsedTime() { return Math.Max(0, m_fTime - m_fDelayTime + m_fAddElapsedTime); }

	public void CopyTo(NcCurveAnimation destAnim, bool bApply)
	{
		destAnim.m_CurveInfoList = new List<NcInfoCurve>();
		destAnim.m_fDelayTime = m_fDelayTime;
		destAnim.m_fDurationTime = m_fDurationTime;
		destAnim.m_bAutoDestruct = m_bAutoDestruct;
		destAnim.m_iLoopCount = m_iLoopCount;
		AppendTo(destAnim, bApply);
	}

	public void AppendTo(NcCurveAnimation destAnim, bool bApply)
	{
		foreach (NcInfoCurve c in m_CurveInfoList)
			destAnim.m_CurveInfoList.Add(c.Clone());
		if (bApply)
			destAnim.ResetAnimation();
	}

	public NcInfoCurve GetCurveInfo(int nIndex) { return nIndex >= 0 && nIndex < m_CurveInfoList.Count ? m_CurveInfoList[nIndex] : null; }
	public NcInfoCurve GetCurveInfo(string sName) { return m_CurveInfoList.Find(c => c.m_CurveName == sName); }

	// Returns the curve it replaces.
	public NcInfoCurve SetCurveInfo(int nIndex, NcInfoCurve curveInfo)
	{
		NcInfoCurve old = m_CurveInfoList[nIndex];
		m_CurveInfoList[nIndex] = curveInfo;
		return old;
	}

	public int AddCurveInfo() { return AddCurveInfo(new NcInfoCurve()); }

	public int AddCurveInfo(NcInfoCurve curveInfo)
	{
		m_CurveInfoList.Add(curveInfo);
		return m_CurveInfoList.Count - 1;
	}

	public void DeleteCurveInfo(int nIndex) { m_CurveInfoList.RemoveAt(nIndex); }
	public void ClearAllCurveInfo() { m_CurveInfoList.Clear(); }
	public int GetCurveInfoCount() { return m_CurveInfoList.Count; }
	public void SortCurveInfo() { m_CurveInfoList.Sort((a, b) => a.m_ApplyType.CompareTo(b.m_ApplyType)); }

	public bool CheckInvalidOption()
	{
		for (int i = 0; i < m_CurveInfoList.Count; i++)
			if (CheckInvalidOption(i))
				return true;
		return false;
	}

	// Invalid: an enabled curve without keys, or a colour curve without a coloured material to act on.
	public bool CheckInvalidOption(int nCurveIndex)
	{
		NcInfoCurve c = GetCurveInfo(nCurveIndex);
		if (c == null || !c.m_bEnabled)
			return false;
		return c.m_Keys.Count == 0 || c.m_ApplyType == NcInfoCurve.APPLY_TYPE.COLOR && ColorName() == null;
	}

	// Faster play shortens the delay and the duration alike.
	public void OnUpdateEffectSpeed(float fPlaySpeed, bool bReplayFromStart)
	{
		m_fDelayTime /= fPlaySpeed;
		m_fDurationTime /= fPlaySpeed;
		if (bReplayFromStart)
			ResetAnimation();
	}

	// Remembers the current transform and colour as what the curves start from.
	public void OnSetReplayState()
	{
		m_bSaved = true;
		m_OriginalPos = transform.localPosition;
		m_OriginalEuler = transform.localEulerAngles;
		m_OriginalScale = transform.localScale;
		string name = ColorName();
		if (name != null)
			m_OriginalColor = GetComponent<Renderer>().material.GetColor(name);
	}

	public void OnResetReplayStage(bool b)
	{
		ResetPosition();
		ResetAnimation();
	}

	public static string Ng_GetMaterialColorName(Material material)
	{
		if (material != null)
			foreach (string name in new[] { "_Color", "_TintColor", "_EmisColor" })
				if (material.HasProperty(name))
					return name;
		return null;
	}

	string ColorName()
	{
		Renderer r = GetComponent<Renderer>();
		return r != null ? Ng_GetMaterialColorName(r.material) : null;
	}

	// Only what some curve animates is written.
	void Apply(float rate)
	{
		Vector3 pos = m_OriginalPos, euler = m_OriginalEuler, scale = m_OriginalScale;
		bool[] used = new bool[5];
		foreach (NcInfoCurve c in m_CurveInfoList)
		{
			if (!c.m_bEnabled)
				continue;
			float v = c.Evaluate(rate) * c.m_fValueScale;
			used[(int)c.m_ApplyType] = true;
			switch (c.m_ApplyType)
			{
				case NcInfoCurve.APPLY_TYPE.POSITION: pos += c.m_ApplyAxis * v; break;
				case NcInfoCurve.APPLY_TYPE.ROTATION: euler += c.m_ApplyAxis * v; break;
				case NcInfoCurve.APPLY_TYPE.SCALE: scale += c.m_ApplyAxis * v; break;
				case NcInfoCurve.APPLY_TYPE.COLOR:
					string name = ColorName();
					if (name != null)
						{
						Color o = m_OriginalColor, to = c.m_ToColor;
						GetComponent<Renderer>().material.SetColor(name, new Color(o.r + (to.r - o.r) * v, o.g + (to.g - o.g) * v, o.b + (to.b - o.b) * v, o.a + (to.a - o.a) * v));
					}
					break;
			}
		}
		if (used[(int)NcInfoCurve.APPLY_TYPE.POSITION])
			transform.localPosition = pos;
		if (used[(int)NcInfoCurve.APPLY_TYPE.ROTATION])
			transform.localEulerAngles = euler;
		if (used[(int)NcInfoCurve.APPLY_TYPE.SCALE])
			transform.localScale = scale;
	}
}

/*
 * Gives scroll view entries a staggered entry animation. AddScrollViewAnim attaches or reuses this
 * component. Init stores index × time_s as the delayTime of a Delay component, plays the
 * scrollViewAnim clip, and schedules SetPlayFinish to disable both. Entries whose index exceeds
 * maxCount get nothing.
 */
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class ScrollViewAnim : MonoBehaviour {
	
	private const string TAG = "ScrollViewAnim ";
	
	private Animation anim;
	
	private int index;
	private int maxCount;
	Delay delay;

	///播放时间间隔
	float time_s = 0.1f;
	
	public static void AddScrollViewAnim(GameObject o, int index, int maxCount = 1000, float time_s = 0.1f){
		if(index > maxCount)
		return;

		var sv = o.GetComponent<ScrollViewAnim>();
		if(null == sv){
			sv = o.AddComponent<ScrollViewAnim>();
		}
		sv.index = index;
		sv.maxCount = maxCount;
		sv.time_s = time_s;
		sv.Init();
	}
	
	
	void Init(){
		if(index > maxCount){
			SetPlayFinish();
			return;
		}

		//根据索引计算延迟执行播放时间
		float time = index * time_s;
		// Example: index 3 with time_s 0.1 gives 0.3, so SetPlayFinish runs at 0.8 seconds.
		delay = this.GetComponent<Delay>();
		if(null != delay)
		delay.delayTime = time;
		else{
			delay = this.gameObject.AddComponent<Delay>();
			delay.delayTime = time;
		}
		delay.enabled = true;
		
		if(null != anim)	anim.enabled = false;
		
		PlayAnim();
		
		// Disables the animation and Delay half a second after this entry's start time; a finish
		// still pending from an earlier call is dropped.
		this.CancelInvoke("SetPlayFinish");
		this.Invoke("SetPlayFinish", time + 0.5f);
		
	}
	
	//处理动画组件的启用播放动画
	void PlayAnim(){
		anim = this.gameObject.GetComponent<Animation>();
		
		if(null == anim){
			anim = this.gameObject.AddComponent<Animation>();
		}
		
		// The clip is looked up by name first. After the first Resources load, the clip is
		// registered under that name, so later calls find it without loading again.
		anim.clip = anim.GetClip("scrollViewAnim");
		if(null == anim.clip)
		{
			AnimationClip clip = Resources.Load<AnimationClip>("UIPrefab/UIScrollViewAnim/scrollViewAnim");
			if(null != clip)
			{
				anim.clip = clip;
				anim.AddClip(anim.clip, "scrollViewAnim");

			}
		}
		anim.Play();
		anim.enabled = true;
		
	}
	
	void SetPlayFinish(){
		if(null != anim)	anim.enabled = false;
		if(null != delay)	delay.enabled = false;
	}
}

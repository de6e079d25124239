/*
 * Plays one looping DOTween effect on its own transform, chosen by type_TweenEff. Update polls
 * that field every frame, and when it differs from the last applied type the old tween is killed
 * and a new one is built. KillTweenEff stops the tween and removes the component. The static
 * DOShakeScale builds the same shake for any GameObject and can call back into Lua.
 */
using DG.Tweening;
using UnityEngine;
using XLua;

[LuaCallCSharp(GenFlag.No)]
public class TweenEffect : MonoBehaviour {
    private const string TAG = "TweenEffect ";
    public enum Type_TweenEffect { T_No, T_Rotate_LeftRight, T_Jelly, T_Shake, T_Punch, T_Move_LeftRight, T_Move_UpDown, T_Twinkle }
    public Type_TweenEffect type_TweenEff;
    private Type_TweenEffect type_Last;
    private Tweener tweener;
    public float distanceMove = 5f;
    public float timeMove = 5f;

    void Awake() {
        SetTweenEff();
    }

    void Update() {
        SetTweenEff();
    }

    private void SetTweenEff() {
        // type_Last starts as T_No, so a component left at T_No does nothing on Awake, and any
        // later change is picked up on the next Update.
        if (type_Last == type_TweenEff)
            return;

        transform.localRotation = Quaternion.identity;
        transform.localScale = Vector3.one;

        if (tweener != null) {
            tweener.Kill(true);
        }

        if (type_TweenEff == Type_TweenEffect.T_Rotate_LeftRight) {
            tweener = transform.DORotate(new Vector3(0, 0, 30), 1, RotateMode.Fast).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
            // Moving the start value makes the yoyo swing the z angle between -30 and 30 degrees
            // instead of starting from the current rotation.
            tweener.ChangeStartValue(new Vector3(0, 0, -30), -1);
        } else if (type_TweenEff == Type_TweenEffect.T_Jelly) {
            tweener = transform.DOScale(new Vector3(0.9f, 1.1f, 1), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
            tweener.ChangeStartValue(new Vector3(1.1f, 0.9f, 1), -1);
        } else if (type_TweenEff == Type_TweenEffect.T_Shake) {
            tweener = transform.DOShakeScale(1, new Vector3(0.3f, -0.3f, 0), 4, 0f).SetLoops(-1, LoopType.Yoyo);
        } else if (type_TweenEff == Type_TweenEffect.T_Punch) {
            tweener = transform.DOPunchScale(new Vector3(0.3f, -0.3f, 0), 1, 4, 0.1f).SetLoops(-1, LoopType.Yoyo);
        } else if (type_TweenEff == Type_TweenEffect.T_Move_LeftRight) {
            // The target comes from the position at the moment the type changes: distanceMove 5
            // from x 10 loops between 10 and 15, taking timeMove seconds each way.
            Vector3 vec = transform.localPosition + new Vector3(distanceMove, 0, 0);
            tweener = transform.DOLocalMove(vec, timeMove).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        } else if (type_TweenEff == Type_TweenEffect.T_Move_UpDown) {
            Vector3 vec = transform.localPosition + new Vector3(0, distanceMove, 0);
            tweener = transform.DOLocalMove(vec, timeMove).SetEase(Ease.Linear).SetLoops(-1, LoopType.Yoyo);
        } else if (type_TweenEff == Type_TweenEffect.T_Twinkle) {
            tweener = transform.DOScale(new Vector3(1.06f, 1.06f, 1.06f), 0.5f).SetLoops(-1, LoopType.Yoyo).SetEase(Ease.InOutQuad);
            tweener.ChangeStartValue(new Vector3(1, 1, 1), -1);
        }

        if (tweener != null) {
            // These updates ignore Time.timeScale, so the effect keeps playing when the time scale
            // is zero.
            tweener.SetUpdate<Tweener>(true);
        }

        type_Last = type_TweenEff;
    }

    public void KillTweenEff() {
        if (tweener != null) {
            transform.localRotation = Quaternion.identity;
            tweener.Kill(true);
        }

        Destroy(this);
    }

    public static Tweener DOShakeScale(GameObject go, float time, int loop, LuaFunction completeHander, bool asSequence, float delay) {
        Tweener tweener = go.transform.DOShakeScale(time, new Vector3(0.3f, -0.3f, 0), 4, 0f).SetLoops(loop, LoopType.Yoyo).SetUpdate(true).SetDelay(delay);

        if (!asSequence) {
            // With loop -1 the tween never completes, so the Lua handler never runs; with
            // asSequence true no handler is attached at all.
            tweener.OnComplete(() => {
                if (completeHander != null) {
                    completeHander.Call(go);
                }
            });
        }

        return tweener;
    }
}

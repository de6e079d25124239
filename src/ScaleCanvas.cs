/*
 * On start, sets the attached CanvasScaler's reference resolution to GameConfig's game screen
 * width and height.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScaleCanvas : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        CanvasScaler scal = this.gameObject.GetComponent<CanvasScaler>();
        scal.referenceResolution = new Vector2(GameConfig.gameScreenWidth, GameConfig.gameScreenHeight);
    }

}

using UnityEngine;

/// <summary> 做屏幕特效的基类，都需要创建出自己的材质
/// 需要附属在相机上的脚本一级继承自PostEffectBase
/// 屏幕后处理效果，通常基于摄像机实现的
/// </summary>
[ExecuteInEditMode]                      // 标记 编辑模式下也执行 Start 函数 和 Update 函数 [默认editor模式下是不执行update的 ]
[RequireComponent(typeof(Camera))]       // 所有的屏幕后处理，必须添加到摄像机上
public class PostEffectBase : MonoBehaviour
{
    /// <summary> 屏幕特效需要的shader
    ///需要在m_Material里创建临时材质 需要shader转换
    /// </summary>
    public Shader shader = null;

    private Material _material;

    /// <summary>   创建材质
    /// 为当前的shader创建临时的材质
    /// </summary>
    public Material _Material
    {
        get
        {
            // A null or unsupported shader gives a null material, so creation is tried again on
            // every access. Subclasses must handle null.
            if (_material == null)
            {
                _material = GenerateMaterial(shader); //创建临时材质
            }
            return _material;
        }
    }

    /// <summary>  生成材质
    /// 返回基于指定shader的 的临时材质
    /// </summary>
    protected Material GenerateMaterial(Shader shader)
    {
        // shader为空时，返回空
        if (shader == null)
        {
            return null;
        }
        // 判断shader是否支持
        if (!shader.isSupported)
        {
            return null;
        }

        // 用 Shader 创建材质
        Material m =
            new Material(shader);

        #region Unity5.0以上：关于 材质的 创建和销毁
        // 在编辑器模式下，创建的材质不会被清除，而且每次都会新创建材质，要进行几个类型的处理
        //材质内存泄露  1.隐藏材质  hideFlags
        m.hideFlags =
            HideFlags.DontSave;// 设置 shader创建的 临时材质  为不保存模式   //不保存不显示在工程目录中

        //2.手动销毁材质
        /// 1.创建后，尽快用完，尽快销毁[Destroy(),DestoryImmediate()]
        /// 2.将hideFlags设置为：DontSave , 场景切换后，会消失

        #endregion

        if (m)
        {
            return m;
        }

        return null;
    }
}

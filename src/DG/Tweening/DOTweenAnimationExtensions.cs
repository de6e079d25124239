// 
// DOTween extensions used by DOTweenAnimation
// 

namespace DG.Tweening
{
    /// <summary>
    /// Extension methods for animation targets.
    /// </summary>
    public static class DOTweenAnimationExtensions
    {
        /// <summary>
        /// True when t is tBase or derives from it. IsSubclassOf alone is false for the same type.
        /// </summary>
        public static bool IsSameOrSubclassOf(this System.Type t, System.Type tBase)
        {
            return t.IsSubclassOf(tBase) || t == tBase;
        }
    }
}

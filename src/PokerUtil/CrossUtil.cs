/*
 * Finds where the infinite line through points 1 and 2 meets the line through points 3 and 4,
 * using slope and intercept with separate handling for vertical lines. Degenerate or parallel
 * pairs set bIsCross to false and return (0,0), and a crossing outside the segments between the
 * points is still returned.
 */
using UnityEngine;

namespace PokerUtil
{
    public  class CrossUtil
    {
        public static Vector2 GetCrossPoint(Vector2 vecPoint1, Vector2 vecPoint2, Vector2 vecPoint3, Vector2 vecPoint4, ref bool bIsCross)
        {
            bIsCross = true;
            float fK1, fK2, fB1, fB2;
            Vector2 vecResult = new Vector2(0.0f, 0.0f);

            // A pair of identical points defines no line.
            if (vecPoint1.x == vecPoint2.x && vecPoint1.y == vecPoint2.y || vecPoint3.x == vecPoint4.x && vecPoint3.y == vecPoint4.y)
            {
                bIsCross = false;
                return vecResult;
            }
            // Both vertical or both horizontal means parallel or the same line, so there is no
            // single crossing.
            if (vecPoint1.x == vecPoint2.x && vecPoint3.x == vecPoint4.x)
            {
                bIsCross = false;
                return vecResult;
            }
            if (vecPoint1.y == vecPoint2.y && vecPoint3.y == vecPoint4.y)
            {
                bIsCross = false;
                return vecResult;
            }

            if (vecPoint1.x == vecPoint2.x)
            {
                // A vertical line also gets slope 0, the same as a horizontal one, so later steps
                // test the x-coordinates again to tell them apart.
                fK1 = 0;
            }
            else
            {
                fK1 = (vecPoint2.y - vecPoint1.y) / (vecPoint2.x - vecPoint1.x);
            }

            if (vecPoint3.x == vecPoint4.x)
            {
                fK2 = 0;
            }
            else
            {
                fK2 = (vecPoint4.y - vecPoint3.y) / (vecPoint4.x - vecPoint3.x);
            }
            if (fK1 == fK2 && fK1 != 0 && fK2 != 0)
            {
                bIsCross = false;
                return vecResult;
            }
            // Both slopes 0 can only mean one vertical and one horizontal line here, since equal
            // orientations were rejected above.
            if (fK1 == 0 && fK2 == 0)
            {
                if (vecPoint1.x == vecPoint2.x)
                {
                    vecResult.x = vecPoint1.x;
                    vecResult.y = vecPoint3.y;
                    return vecResult;
                }
                else
                {
                    vecResult.x = vecPoint3.x;
                    vecResult.y = vecPoint1.y;
                    return vecResult;
                }
            }

            fB1 = vecPoint1.y - vecPoint1.x * fK1;
            fB2 = vecPoint3.y - vecPoint3.x * fK2;

            if (vecPoint1.x == vecPoint2.x)
            {
                vecResult.x = vecPoint1.x;
                vecResult.y = fK2 * vecResult.x + fB2;
                return vecResult;
            }
            if (vecPoint3.x == vecPoint4.x)
            {
                vecResult.x = vecPoint3.x;
                vecResult.y = fK1 * vecResult.x + fB1;
                return vecResult;
            }

            // Solves k1*x+b1 = k2*x+b2; for (0,0)-(2,2) and (0,2)-(2,0), k1=1, b1=0, k2=-1, b2=2
            // give x=2/2=1 and y=-2/-2=1.
            vecResult.y = (fB1 * fK2 - fB2 * fK1) / (fK2 - fK1);
            vecResult.x = (fB2 - fB1) / (fK1 - fK2);
            return vecResult;
        }
    }



}

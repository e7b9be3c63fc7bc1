/*
 * A sprite animation container that also holds a UnitSkinLevel reference.
 */
using UnityEngine;

namespace NewUnits
{
    public class UnitSpriteAnimationController : SpriteAnimationContainer
    {
        public UnitSkinLevel skin;
    }
}

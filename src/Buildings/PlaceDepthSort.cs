/*
 * Maps a slot's y to a depth: y = -1 gives layerStart + layerRange, y = 1 gives layerStart, and y
 * = 0 halfway. A result smaller in magnitude than the position's z is replaced by z.
 */
using MelleNex.ZeroOverhead;
using UnityEngine;

namespace Buildings {
public class PlaceDepthSort : DepthSortBase
{
    public PlaceDepthSort() {
    }

    public override void Sort (Vector3 _position) {
        if(Camera.main == null)return;

        var camPos = _position.z;
        var offset = 1-(_position.y+1)*0.5f;

        depth = layerStart + layerRange*offset;

        // корректировка по позиции объекта на канвасе
        if(Mathf.Abs(depth) < Mathf.Abs(camPos)) {
            depth = camPos;
        }
    }

}
}

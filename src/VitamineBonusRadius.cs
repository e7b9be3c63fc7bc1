/*
 * Wraps a tk2d sprite that marks a building's vitamine bonus area: SetActive shows or hides it,
 * and SetRadius writes the radius into the sprite's X and Y scale, keeping Z.
 */
using UnityEngine;

[System.Serializable]
public class VitamineBonusRadius
{
    public tk2dSprite radiusSprite;

    public Vector2 radius { get; set; }

    public void SetActive(bool _active)
    {
        // With no sprite assigned, SetActive does nothing.
        if (radiusSprite == null)
            return;

        radiusSprite.SetActive(_active);
    }

    public void SetRadius(Vector2 _radius)
    {
        Vector3 _scale = radiusSprite.scale;

        _scale.x = _radius.x;
        _scale.y = _radius.y;

        radiusSprite.scale = _scale;
    }
}

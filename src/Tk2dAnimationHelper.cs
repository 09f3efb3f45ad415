/*
 * Copies the sprite's scale and color into public fields at start, then pushes any change in those
 * fields back onto the tk2dSprite each frame, so animating the fields drives the sprite.
 */
using UnityEngine;

public class Tk2dAnimationHelper : MonoBehaviour 
{
    [SerializeField]
    tk2dSprite sprite;
    public Vector3 scale = Vector3.one;
    public Vector3 rotation = Vector3.one;
    public Color color = Color.white;

    void Start()
    {
        scale = sprite.scale;
        rotation = sprite.transform.localEulerAngles;
        color = sprite.color;
    }

    void Update()
    {
        if (scale != sprite.scale) {
            sprite.scale = scale;
        }

        if (color != sprite.color) {
            sprite.color = color;
        }
    }
}

/*
 * Overrides CommonEffect placement for UI effects. The object is parented to the game canvas and
 * pos is applied directly as its world position, with no camera conversion. An object without a
 * RectTransform is not placed at all.
 */
using NLib;
using UnityEngine;
using UnityEngine.UI;

public class UICommonEffect : CommonEffect
{
    public override void initialize(Vector3 pos, Vector3 rotation, Vector3 scale)
    {
        var rt = GetComponent<RectTransform>();

        if (rt != null)
        {
            var canvas = GameUIManager.instance.getCanvas();
            var canvasRt = canvas.GetComponent<RectTransform>();
            rt.SetParent(canvasRt);

            rt.position = pos;
            rt.localEulerAngles = rotation;
            rt.localScale = scale;
        }
    }
}

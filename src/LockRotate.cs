/*
 * Resets world rotation to identity every frame, in edit mode too.
 */
using UnityEngine;

/// <summary>
///  3DオブジェクトだけどUIの上に写る為に使用
/// </summary>
[ExecuteInEditMode]
public class LockRotate : MonoBehaviour
{
    private void Update()
    {
        transform.rotation = Quaternion.identity;
    }
}

/*
 * Sets the TextMesh on the same object to the string-table entry for the serialized id, once at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class TextMeshStringTableApplyer : MonoBehaviour
{
    [SerializeField] int m_stringId = 0;
    
    void Start()
    {
        applyString();
    }

    void applyString()
    {
        TextMesh textMehs = GetComponent<TextMesh>();
        Console.assert(null != textMehs);

        textMehs.text = StringHelper.get(m_stringId);
    }
}

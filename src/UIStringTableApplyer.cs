/*
 * Sets the UI Text on the same object to the string-table entry for the serialized id, once at
 * Start.
 */
using UnityEngine;
using UnityEngine.UI;
using NLib;

public class UIStringTableApplyer : MonoBehaviour
{
    [SerializeField] int m_stringId = 0;

    void Start()
    {
        applyString();
    }

    void applyString()
    {
        Text text = GetComponent<Text>();
        NLib.Console.assert(null != text);

        text.setText(StringHelper.get(m_stringId));
    }
}

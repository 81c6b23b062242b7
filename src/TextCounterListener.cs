/*
 * Base for text labels that show counter values. Awake caches the Text on the same object and
 * registers the label with TextCounterManager under its concrete class name.
 */
using UnityEngine;
using UnityEngine.UI;


public abstract class TextCounterListener : MonoBehaviour
{

    protected Text m_text;

    // Use this for initialization
    void Awake()
    {
        m_text = GetComponent<Text>();
        NLib.Console.assert(null != m_text);
        
        NLib.MonoSingleton<TextCounterManager>.instance.addListener(this);
    }


    public virtual void setCount(float count)
    {
        // The default shows the raw float; subclasses override this to format it.
        m_text.setText(count.ToString());
    }

}

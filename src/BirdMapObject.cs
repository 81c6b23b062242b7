using UnityEngine;

/// <summary>
/// Empty placeholder component.
/// </summary>
public class BirdMapObject : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

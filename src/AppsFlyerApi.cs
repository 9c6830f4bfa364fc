using UnityEngine;

/// <summary>
/// Holds an app ID set in the Inspector; Start does nothing.
/// </summary>
public class AppsFlyerApi : MonoBehaviour
{
    public string AppID;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}

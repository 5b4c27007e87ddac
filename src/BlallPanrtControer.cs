using UnityEngine;

/// <summary>
/// Derives from GameControer and has no behaviour of its own.
/// </summary>
public class BlallPanrtControer : GameControer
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

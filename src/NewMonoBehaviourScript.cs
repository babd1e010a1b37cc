using UnityEngine;

/// <summary>
/// Empty component; both Unity callbacks do nothing.
/// </summary>
public class NewMonoBehaviourScript : MonoBehaviour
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

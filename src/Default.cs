using UnityEngine;

public class Default : MonoBehaviour
{

    /// <summary>
    /// Holds an Increment reference; this component has no behaviour of its own.
    /// </summary>
    public Increment inc;

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }

}

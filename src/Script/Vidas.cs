/*
 * Start and Update are empty, so this component has no behaviour.
 */
using UnityEngine;

public class Vidas : MonoBehaviour
{
    
    void Start()
    {
        
    }
    void Update()
    {
        
    }

}

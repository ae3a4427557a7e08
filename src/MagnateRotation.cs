/*
 * Component whose sole method, an empty Start, gives it no behaviour.
 */
using UnityEngine;

public class MagnateRotation : MonoBehaviour
{

    void Start()
    {

    }
}

/*
 * When enabled, moves its parent last among its siblings, drawing that UI on top.
 */
using UnityEngine;

public class BringToFront : MonoBehaviour
{

    void OnEnable()
    {
        transform.parent.transform.SetAsLastSibling();
    }
}

/*
 * Empty component whose Start and Update do nothing.
 */
using UnityEngine;

public class OpenMenu : MonoBehaviour
{
    void Start()
    {
    }

    void Update()
    {
    }
}

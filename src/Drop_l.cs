/*
 * Mirrors its dropdown's selected index into a shared static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drop_l : MonoBehaviour
{
    public static int value = 0;

    public void OnValueChanged()
    {
        value = GetComponent<Dropdown>().value;
    }
}

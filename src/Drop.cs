/*
 * Keeps the selected track index in a static field for AudioGraph to read. AddOptions appends one
 * option with a fixed label.
 */
using UnityEngine;
using UnityEngine.UI;

public class Drop : MonoBehaviour
{
    public static int value = 0;

    public void AddOptions()
    {
        Dropdown.OptionData data = new Dropdown.OptionData("仮");
        GetComponent<Dropdown>().options.Add(data);
    }

    public void OnValueChanged()
    {
        value = GetComponent<Dropdown>().value;
    }
}

using UnityEngine;

/// <summary>
/// The audio panel's column marker: LightBar's ten columns and tap rule, sharing its now_bar and bar_active.
/// </summary>
public class AudioBar : LightBar {}

/*
 * Declares PauseMenu's fields: a private pause flag, two racks, a button, and a GUI style and
 * font.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class PauseMenu
{
    private bool pauseEnabled;
    public GameObject cardRack, questionRack;
    public GUIStyle TextStyle;
    public Button MyButton;
    public Font pauseMenuFont;
}

/*
 * Popup that keeps the base behaviour: Enter does nothing and Exit hides it.
 */
using UnityEngine;

public class PostTwitterPopup : PopupsBase {
}

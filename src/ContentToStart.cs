/*
 * Resets the content RectTransform to the world origin whenever ToStart is called.
 */
using UnityEngine;

public class ContentToStart : MonoBehaviour {

    public RectTransform content;
    public void ToStart() {
        content.position = new Vector3(0f, 0f, 0f);
    }

}

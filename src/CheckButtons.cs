using UnityEngine;

/// <summary>
/// fixes bugs when pressing a button inside a checkbox
/// </summary>
public class CheckButtons :MonoBehaviour
{
    public UISprite backsprite;
    UISprite sprite;
	// Use this for initialization
	void Start () {
        sprite = GetComponent<UISprite>();
	}
	
	// Update is called once per frame
	void Update () {
        // Any nonzero alpha counts as checked, so even a faint mark hides the background.
        if (sprite.color.a > 0)
        {
            // Tint is forced to white every frame.
            backsprite.color = new Color(1, 1, 1, 0);
        }
        else 
        {
            backsprite.color = new Color(1, 1, 1, 1);
        }
	}
}

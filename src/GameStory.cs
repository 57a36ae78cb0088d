/*
 * Shows story text on this object's UILabel. NextStory picks a passage from the story array,
 * attaches a TypewriterEffect and writes the passage to the label. While GameController reports
 * State.None, Update blanks the label every frame. Start stores this component in the static
 * instance, so that field stays null until Start has run.
 */
using UnityEngine; 

public class GameStory : MonoBehaviour {
	
	public static GameStory instance;

	public static string[] story = { 
		"Raam, prince of Ayodhya, was deceived by Ravana the demon king from Lanka. who abducted Sita while Raam was away chasing a golden colored deer.", 
		" Raam along with his brother Laxman, made friendship with Sugreev and Hanuman. He killed Baali, king of Kishkindha, who had also kidnapped the wife of Sugreev and helped Sugreev to get his wife and kingdom back.",
		" With help of Hanuman, Raam found out that Sita was in Lanka. With help of Sugreev and his army world's oldest and longest bridge (Raam Setu) was built. Raam along with a huge army reached Lanka.",
		" A war was fought between the two army. All the warriors from Ravan's army were killed. Finally, Ravan was left alone to fight."
	} ; 

	
	/// <summary>
	/// The index is 1-based: NextStory(1) shows story[0], and any value below 1 or above 4 throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void NextStory ( int which ) {
		gameObject.AddComponent<TypewriterEffect>(); // Adds a typewriter effect to the story
		gameObject.GetComponent<UILabel>().text = story[which-1] ;
	}
	
	// Use this for initialization
	void Start () {
		
		instance = this;
		
	}
	
	// Update is called once per frame
	void Update () {
		// Because this runs every frame, text set during State.None is wiped on the next frame.
		if( GameController.instance.GameState == GameController.State.None ) {
				gameObject.GetComponent<UILabel>().text = string.Empty ; // Just clear it
		}
	}
}

/*
 * Turns a game level into a feedback phrase by reading the array one slot below the level, so
 * valid levels run from 1 to 11. For example, level 2 reads slot 1, "Patience Proven".
 */
using UnityEngine;

public class FeedbackMessage  {
	
	private int headIndex;
	private string[] headName = new string[11] {string.Empty, "Patience Proven","Forgiveness delivered","Self-control achieved","Honesty delivered","Sanctity imbibed","Senses under control now",
												"Ignorance overthrown","One with knowledge now","Truth realized","Anger defeated"};

	public FeedbackMessage(int gameLevel)
	{
		headIndex = gameLevel;
	}
	public string getFeed(){
		return headName[headIndex - 1];
	}
}

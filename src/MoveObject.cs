using UnityEngine;

public class MoveObject : MonoBehaviour {
	
	public float ramSpeed;
	public float speed;
	public bool triggerOnce;
	
	// Update is called once per frame
	void Update () {
		if(GameController.instance.GameState != GameController.State.PLAY)
		{
			return;
		}
		// Moves along its own forward axis, so a rotated object flies at its angle.
		transform.Translate(0, 0, (ramSpeed + speed) * Time.deltaTime);
		
		// Past the hero's line a weapon hurts the hero and the last head ends the game.
		if(transform.position.z < 0)
		{
			if(tag == "lasthead")
			{
				GameController.instance.isThisFinish = false;
				UIManager.instance.ChallengeForHeadCut(false);
			}
			else if(tag != "arrow")
			{
				UIManager.instance.DamangeRamHealth(20);
				UIManager.instance.PlayerDamageTexture(transform.position);
				AudioManager.instance.Vibration();
			}
			Destroy(gameObject);
		}
		// Past the king's line a Ram arrow wears his head down.
		else if(transform.position.z > 39)
		{
			if(tag == "arrow")
			{
				UIManager.instance.DoHealthDown(UIManager.instance.ravanHeadDamageRate);
			}
			Destroy(gameObject);
		}
	}
	
	/// <summary>
	/// The slicer or a trail marker cuts the object once, when triggerOnce is set.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(!triggerOnce || (other.tag != "pointer" && other.gameObject != GameController.instance.sclicer))
		{
			return;
		}
		triggerOnce = false;
		if(tag == "arrow")
		{
			// Each Ram arrow that is cut costs health once.
			FillMeter.instance.useOnce = true;
			FillMeter.instance.WrongCut();
			UIManager.instance.setCuttedRamWeapon(true);
			AudioManager.instance.PlayWrongCutAudio();
		}
		else if(tag == "lasthead")
		{
			GameController.instance.isThisFinish = false;
			AudioManager.instance.HeadBlastAudio();
			UIManager.instance.ChallengeForHeadCut(true);
		}
		else
		{
			GameController.instance.CollisionEffect(transform.position, name);
			UIManager.instance.setScore();
			GameController.instance.setCounter();
			UIManager.instance.setFeedbackMessage();
			AudioManager.instance.PlayShordShound();
			// A split piece is tagged "opp" and does not split again.
			if(name == ConstDATA.splittingWeapon && tag != "opp")
			{
				GameController.instance.SplitWeapons(transform.position);
			}
		}
		Destroy(gameObject);
	}
	
	public void DestroyTips()
	{
		Destroy(gameObject);
	}
}

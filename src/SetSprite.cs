/*
 * Picks the sprite for a level button: sprite 0 normally, and sprite 3 once that level has a
 * checkmark key.
 */
using UnityEngine;



public class SetSprite : MonoBehaviour
{
	public Sprite[] Sprites;
	private string LevelName_Checkmark = "Level_001_checkmark";
	
	void Start()
	{
		//NOTE: Color selection
		GetComponent<SpriteRenderer>().sprite = Sprites[0];
		
		// For example, Level_005_btn gives Level_005_checkmark.
		LevelName_Checkmark = gameObject.name.Substring(0, 9) + "_checkmark";
		
		if (PlayerPrefs.HasKey(LevelName_Checkmark))
		{
			GetComponent<SpriteRenderer>().sprite = Sprites[3];
		}
	}
}

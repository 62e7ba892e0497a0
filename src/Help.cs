/*
 * Two-page help screen: next and back step a story index, and ShowStory activates only the
 * indicator and story object at that index. Next is shown only on page 0 and back on every other
 * page.
 */
using UnityEngine;
using System.Collections.Generic;

public class Help : MonoBehaviour
{

	public Button next;
	public Button back;
	
	public List<GameObject> listIndicators;
	public List<exSprite> listUnlockedIndicators;
	
	public List<GameObject> listStorys;
	
	private int story;
	
	// Use this for initialization
	void Start ()
	{	
		listUnlockedIndicators = new List<exSprite>();
		
		next.ButtonUp += 
			(obj) =>
		{
			story++;
			// The index stays in 0..1: from page 1, next gives 2, which is clamped back to 1.
			story = Mathf.Clamp(story, 0, 1);
			ShowStory(story);
		};
		
		back.ButtonUp +=
			(obj) =>
		{
			story--;
			story = Mathf.Clamp(story, 0, 1);
			ShowStory(story);
		};
	}
	
	private void ShowPanel()
	{
		ShowStory(story);
	}
	
	private void ShowStory(int storyNumber)
	{
		for (int i = 0; i < listIndicators.Count; i++) 
		{
			if(i == storyNumber) 
			{
				listIndicators[i].SetActive(true);
			}
			else 
			{
				listIndicators[i].SetActive(false);
			}
			
			// The buttons are set inside the indicator loop, so with an empty listIndicators they
			// are not updated.
			if(storyNumber == 0) 
			{
				back.gameObject.SetActive(false);
				next.gameObject.SetActive(true);
			}
			else 
			{
				next.gameObject.SetActive(false);
				back.gameObject.SetActive(true);
			}
		}
		
		for (int i = 0; i < listStorys.Count; i++)
		{
			if(i == storyNumber)
			{
				listStorys[i].SetActive(true);
			}
			else 
			{
				listStorys[i].SetActive(false);
			}
		}
	}
}

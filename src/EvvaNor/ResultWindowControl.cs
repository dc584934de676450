/*
 * Shows the end-of-match panel after a fixed delay. ShowResultWindow stores the winner position
 * and schedules ShowResultWindow1, which turns on the panel and buttons, picks a win or lose
 * background and fills labels from GlobalEngin.matchResult, so that list must be filled by the
 * time the delay ends.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

namespace EvvaNor
{
	public class ResultWindowControl : MonoBehaviour 
	{
		private int winPos		=	-1;
		void 	Start () 
		{
			
		}
		
		void 	Update () 
		{
			
		}
		
		public void ShowResultWindow(int winnerPos)
		{
			winPos					=	winnerPos;
			// Invoke finds ShowResultWindow1 by its name, so the method must keep that exact name
			// for the 4-second delayed call to work.
			Invoke("ShowResultWindow1", 4);
		}

		public void ShowResultWindow1()
		{
			transform.GetComponent<UIPanel>().enabled														=	true;
			transform.Find("BtnContinue").GetComponent<UISprite>().enabled									=	true;
			transform.Find("BtnContinue").GetComponent<Collider>().enabled									=	true;
			transform.Find("BtnReturn").GetComponent<UISprite>().enabled									=	true;
			transform.Find("BtnReturn").GetComponent<Collider>().enabled									=	true;

			// Position 0 gets the win background; any other value, including the initial -1, gets
			// the lose background.
			if(winPos == 0)
			{
				transform.Find("BG").GetComponent<UISprite>().spriteName										=	"winWind";
			}
			else
			{
				transform.Find("BG").GetComponent<UISprite>().spriteName										=	"loseWind";
			}
			// An empty matchResult throws here, because entry 0 is read without a check.
			transform.Find("MyinfoContainer/MyName").GetComponent<UILabel>().text							=	GlobalEngin.matchResult[0].GetUserName();
			transform.Find("MyinfoContainer/Bomb").GetComponent<UILabel>().text								=	"x" + System.Convert.ToString(GlobalEngin.matchResult[0].GetMultiple());
			transform.Find("MyinfoContainer/MyGetPoint").GetComponent<UILabel>().text						=	System.Convert.ToString(GlobalEngin.matchResult[0].GetMoney());
			
			Debug.Log("MatchResultCount : " + GlobalEngin.matchResult.Count);
			
			// Entry i fills slot OtherinfoContainer/(i-1), so entry 1 goes to slot 0 and the scene
			// needs one slot for each extra entry. Exactly 5 remaining cards shows x2, and any
			// other count shows x1.
			for(int i = 1; i < GlobalEngin.matchResult.Count; i++)
			{
				transform.Find("OtherinfoContainer/" + (i - 1) + "/Name").GetComponent<UILabel>().text		=	GlobalEngin.matchResult[i].GetUserName();
				transform.Find("OtherinfoContainer/" + (i - 1) + "/Money").GetComponent<UILabel>().text		=	GlobalEngin.matchResult[i].GetMoney().ToString();
				transform.Find("OtherinfoContainer/" + (i - 1) + "/RemainCards").GetComponent<UILabel>().text		=	GlobalEngin.matchResult[i].GetRemainCards().ToString();
				if(GlobalEngin.matchResult[i].GetRemainCards() == 5)
				{
					transform.Find("OtherinfoContainer/" + (i - 1) + "/biMen").GetComponent<UILabel>().text		=	"x2";
				}
				else
				{
					transform.Find("OtherinfoContainer/" + (i - 1) + "/biMen").GetComponent<UILabel>().text		=	"x1";
				}
			}
		}
	}
}

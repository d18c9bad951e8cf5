/*
 * Holds static state shared across scenes: a UISTATE list and an AI-setup flag.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameControl : MonoBehaviour {

	public static List<UISTATE> staList = new List<UISTATE>();
	public static bool isAISet = false;
	
}

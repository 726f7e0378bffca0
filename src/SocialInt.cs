/*
 * Adds a component that does nothing.
 */
using UnityEngine;


public class SocialInt : MonoBehaviour 
{
	void Start () 
	{
		
	}
}

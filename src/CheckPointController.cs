/*
 * When the player enters, saves this checkpoint's name and the current level time under keys
 * suffixed with the level number, unless a crash already happened.
 */
using UnityEngine;

public class CheckPointController : MonoBehaviour
{
	void OnTriggerEnter (Collider other)
	{
		if (MenuManager.Instance == null || MenuManager.Instance._Crashed)
			return;

		if (other.CompareTag("Player"))
		{
			PlayerPrefs.SetString("CheckPoint" + MenuManager.Instance._LevelNumber, gameObject.name);
			PlayerPrefs.SetFloat("CheckPointTime" + MenuManager.Instance._LevelNumber, MenuManager.Instance._LevelTimer);
			PlayerPrefs.Save();
		}
	}
}

using UnityEngine;

public class UIScreenHandlerInitGames : MonoBehaviour {

	[SerializeField]
	[Header("RESULTS")]
	private GameObject _resultsPanel;

	public void ShowResults()
	{
		_resultsPanel.SetActive(true);
	}
}

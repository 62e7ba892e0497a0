using System.Collections.Generic;
using UnityEngine;
using ParkingGame.Scoring;
using ParkingGame.Settings;

/// <summary>
/// A list with an element per story level, built from the level scores of the current mode,
/// difficulty and vehicle each time its menu opens. Elements are copies of elementPrefab, placed
/// elementSpacing apart under this object and named "Level01", "Level02"...
/// </summary>
public abstract class BaseLevelListManager<T> : MonoBehaviour where T : Component
{
	public T elementPrefab;
	public Vector3 elementSpacing;

	protected List<GameObject> elements = new List<GameObject>();

	private void ShowPanel() // called by MenuManager
	{
		InitList();
	}

	protected virtual void InitList()
	{
		foreach (GameObject element in elements)
		{
			Destroy(element);
		}
		elements.Clear();

		LevelSettings settings = GameSettings.Instance.levelSettings;
		List<LevelScoreData> scores = LevelScoreDataManager.Instance.LoadModeScores(settings.GameMode, settings.GameDifficulty, settings.VehicleType);
		for (int i = 0; i < scores.Count; i++)
		{
			T element = Instantiate(elementPrefab);
			element.transform.parent = transform;
			element.transform.localPosition = elementSpacing * i;
			// Score slot i holds level number i + 1.
			elements.Add(CreateElement("Level" + (i + 1).ToString("00"), element, scores[i]));
		}
	}

	/// <summary>
	/// Fills a new element for the level of that name and returns its GameObject.
	/// </summary>
	protected abstract GameObject CreateElement(string name, T element, LevelScoreData data);
}

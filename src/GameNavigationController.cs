using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one panel prefab for each GameState, kept on a stack. The three screens replace what is
/// shown; every other state is a popup over the panel below, which stays live.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu = 0,
		SelectionPanel,
		TattooMakerPanel,
		Store,
		DailyBonusPopup,
		RateUs,
		PrivacyPolicy,
		WatchVideoPopUp,
		TryLaterVideoPopup,
		Congratulations,
		StoreCongratsPopup
	}

	// Indexed by GameState.
	public GameObject[] panelPrefabs;

	private List<GameState> states = new List<GameState>();
	// The live panel of each state on the stack; null where a screen above replaced it.
	private List<GameObject> panels = new List<GameObject>();

	void Start()
	{
		PushPanel(GameState.MainMenu);
	}

	private bool IsScreen(GameState state)
	{
		return state == GameState.MainMenu || state == GameState.SelectionPanel || state == GameState.TattooMakerPanel;
	}

	public void PushPanel(GameState state)
	{
		if (IsScreen(state))
		{
			for (int i = 0; i < panels.Count; i++)
			{
				Destroy(panels[i]);
				panels[i] = null;
			}
		}
		states.Add(state);
		panels.Add(null);
		ShowTop();
	}

	public void PopMenu()
	{
		PopTop();
		ShowTop();
	}

	public void PopMenuToState(GameState state)
	{
		while (states.Count > 1 && states[states.Count - 1] != state)
		{
			PopTop();
		}
		ShowTop();
	}

	private void PopTop()
	{
		if (states.Count > 1)
		{
			Destroy(panels[panels.Count - 1]);
			states.RemoveAt(states.Count - 1);
			panels.RemoveAt(panels.Count - 1);
		}
	}

	/// <summary>
	/// A screen that is not live is created again, so its Start runs again.
	/// </summary>
	private void ShowTop()
	{
		int top = states.Count - 1;
		if (panels[top] == null)
		{
			panels[top] = NGUITools.AddChild(gameObject, panelPrefabs[(int)states[top]]);
			panels[top].SetActive(true);
		}
	}
}

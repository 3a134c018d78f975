/// <summary>
/// Lists the kinds of action a turn can take, starting with NONE.
/// </summary>
[System.Serializable]
public enum ActionTypes {
	NONE,
	Attack,
	Defend,
	Throw,
	Pass
}

/// <summary>
/// A saved games service.
/// </summary>
public interface ISavedGames {
	/// <summary>
	/// Only reports the sign-in state; callers read it before loading or saving.
	/// </summary>
	bool p_IsAuthenticated{get;}
	/// <summary>
	/// Holds the serialized game state as a string, the same form SaveGame takes.
	/// </summary>
	string p_loadedGamestate{get;set;}

	/// <summary>
	/// Starts loading the saved games.
	/// </summary>
	/// <param name="conflictResolveDelegate">Conflict resolve delegate.</param>
	void StartLoadingSavedGames(ConflictResolver conflictResolveDelegate);
	
	/// <summary>
	/// Stores a GameState.
	/// </summary>
	/// <param name="data">A serialization of the gamestate in a string.</param>
	void SaveGame(string data);

	/// <summary>
	/// Init this instance.
	/// </summary>
	void Init();
}

/// <summary>
/// Chooses the game state to keep when the local and the cloud saves differ.
/// </summary>
public delegate string ConflictResolver(string localGameState, string cloudGameState);

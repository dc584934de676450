using System.Collections;

/// <summary>
/// A game's resource pack: Load is the coroutine that reads its bundles, LoadingProgress goes from 0 to 1.
/// </summary>
public interface IResLoader
{
	IEnumerator Load();
	float LoadingProgress { get; }
}

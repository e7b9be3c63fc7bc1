/// <summary>
/// A plain object of which the game uses one, made on first use.
/// </summary>
public class Singleton<T> where T : class, new()
{
	static T _instance;

	public static T Instance
	{
		get { return GetInstance(); }
	}

	public static T GetInstance()
	{
		if (_instance == null)
			_instance = new T();
		return _instance;
	}
}

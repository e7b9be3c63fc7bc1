/// <summary>
/// Marks the MonoSingleton components; UIAnimatedWindow&lt;T&gt; and GoogleAnalytics&lt;T&gt; take
/// only such types as T.
/// </summary>
public interface IMonoSingleton
{
}

namespace PelcoDsAdapter
{
  /// <summary>
  /// Internet Component Download Category Identifiers
  /// Resource: http://msdn.microsoft.com/en-us/library/ms680828%28VS.85%29.aspx
  /// </summary>
  public static class ComCategoryIdentifiers
  {
    /// <summary>
    /// Automation Objects guid
    /// </summary>
    public const string AutomationObjects = "{40FC6ED5-2438-11CF-A3DB-080036F12502}";
    /// <summary>
    /// Safe for Scripting guid
    /// </summary>
    public const string SafeForScripting = "{7DD95801-9882-11CF-9FA9-00AA006C42C4}";
    /// <summary>
    /// Safe for Initializing guid
    /// </summary>
    public const string SafeForInitializing = "{7DD95802-9882-11CF-9FA9-00AA006C42C4}";
  }
}

/// <summary>
/// Three static integers, each zero until something sets it.
/// </summary>
public static class Constants
{
    public static int selectedChapter;
    public static int sceneToLoad;
    public static int LS_BackButton;
}

/// <summary>
/// A speaker's name and the sentences the dialogue box shows in turn.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public string name;
    public string[] sentences;
}

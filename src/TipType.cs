/// <summary>
/// The kinds of tip; each has its view under Tips/.
/// </summary>
public enum TipType
{
    ChooseTip,
}

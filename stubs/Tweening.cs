// Stand-in for the DOTween namespace (DG.Tweening): LevelFrame names it and calls nothing in it.
namespace DG.Tweening
{
    /// <summary>The namespace has nothing the game calls; this only makes it exist.</summary>
    class Namespace { }
}

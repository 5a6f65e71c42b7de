namespace SolraVio.Interface
{
    // A found version of a track; each searcher hands back its own kind.
    public interface ITrackToken
    {
    }
}

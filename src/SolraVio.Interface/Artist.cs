/*
 * Holds an artist's name, given to the constructor; only the class itself can change it.
 */
namespace SolraVio.Interface
{
    public class Artist
    {
        public Artist(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}

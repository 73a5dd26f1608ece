/*
 * Five cup colors with implicit values, White 0 through Red 4.
 */
namespace SolreTec.Plinko.Views.GridObjects.Cups {
    public enum ECupColor {
        White,
        Beige,
        Yellow,
        Orange,
        Red
    }
}

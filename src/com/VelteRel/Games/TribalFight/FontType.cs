/*
 * Three font categories, with Default as the zero value.
 */
namespace com.VelteRel.Games.TribalFight
{
    public enum FontType
    {
        Default,
        Button,        
        Title,
    }
}
